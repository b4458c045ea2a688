// Stand-in for Syncfusion.XlsIO and Syncfusion.Drawing.Color (not served here): the members the export services call, each doing its work
// through ClosedXML - open the template stream, write texts, numbers, colours and pictures into cells, hide/activate sheets, save a real .xlsx.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ClosedXML.Excel;

namespace Syncfusion.Drawing
{
    /// <summary>A cell fill colour; Excel ignores the alpha of a fill, so it is not kept.</summary>
    public readonly struct Color
    {
        Color(int r, int g, int b) => (R, G, B) = ((byte)r, (byte)g, (byte)b);

        public byte R { get; }
        public byte G { get; }
        public byte B { get; }

        /// <summary>
        /// The alpha is dropped here, while XlsIO's Color keeps it as A.
        /// </summary>
        public static Color FromArgb(int alpha, int red, int green, int blue) => new(red, green, blue);
        public static Color FromArgb(int red, int green, int blue) => new(red, green, blue);
    }
}

namespace Syncfusion.XlsIO
{
    /// <summary>Palette colours, as Excel names them.</summary>
    public enum ExcelKnownColors { White }

    /// <summary>
    /// There is no StrongHidden here, unlike XlsIO. The values are cast to ClosedXML's visibility
    /// enum, so their order must match it.
    /// </summary>
    public enum WorksheetVisibility { Visible, Hidden }

    public interface IApplication { IWorkbooks Workbooks { get; } }

    public interface IWorkbooks { IWorkbook Open(Stream stream); }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        void SaveAs(Stream stream);
    }

    public interface IWorksheets { IWorksheet this[int index] { get; } }

    public interface IWorksheet
    {
        /// <summary>A cell or range by its address ("A4", "A4:Q4").</summary>
        IRange this[string name] { get; }
        IRange Range { get; }
        IPictures Pictures { get; }
        WorksheetVisibility Visibility { set; }
        void Activate();
    }

    public interface IRange
    {
        IRange this[string name] { get; }
        string Text { set; }
        double Number { set; }
        IStyle CellStyle { get; }
    }

    public interface IStyle
    {
        /// <summary>The fill colour of the cells.</summary>
        Syncfusion.Drawing.Color Color { set; }
        IFont Font { get; }
    }

    public interface IFont { ExcelKnownColors Color { set; } }

    public interface IPictures
    {
        /// <summary>Puts an image with its top-left corner on a cell, scaled to scaleWidth / scaleHeight percent of its size.</summary>
        void AddPicture(int topRow, int leftColumn, Stream stream, int scaleWidth, int scaleHeight);
    }

    public class ExcelEngine : IDisposable
    {
        readonly Application _application = new();

        public IApplication Excel => _application;

        public void Dispose() => _application.Dispose();

        sealed class Application : IApplication, IWorkbooks, IDisposable
        {
            readonly List<XLWorkbook> _opened = new();

            public IWorkbooks Workbooks => this;

            /// <summary>Reads the whole stream, as XlsIO does: the caller may close it before the workbook is saved.</summary>
            public IWorkbook Open(Stream stream)
            {
                var copy = new MemoryStream();
                (stream ?? throw new ArgumentNullException(nameof(stream))).CopyTo(copy);
                var workbook = new XLWorkbook(copy);
                _opened.Add(workbook);
                return new Workbook(workbook);
            }

            public void Dispose() => _opened.ForEach(workbook => workbook.Dispose());
        }
    }

    sealed class Workbook : IWorkbook, IWorksheets
    {
        readonly XLWorkbook _workbook;

        public Workbook(XLWorkbook workbook) => _workbook = workbook;

        public IWorksheets Worksheets => this;

        public IWorksheet this[int index] => new Worksheet(_workbook.Worksheet(index + 1));

        public void SaveAs(Stream stream) => _workbook.SaveAs(stream);
    }

    sealed class Worksheet : IWorksheet, IPictures
    {
        readonly IXLWorksheet _sheet;

        public Worksheet(IXLWorksheet sheet) => _sheet = sheet;

        public IRange this[string name] => new Range(_sheet.Range(name));
        public IRange Range => new Range(_sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber));
        public IPictures Pictures => this;

        public WorksheetVisibility Visibility
        {
            set
            {
                _sheet.Visibility = (XLWorksheetVisibility)value;
                // As in Excel, a hidden sheet cannot stay the active one: the first visible sheet takes its place.
                var firstVisible = _sheet.Workbook.Worksheets.FirstOrDefault(sheet => sheet.Visibility == XLWorksheetVisibility.Visible);
                if (value != WorksheetVisibility.Visible && _sheet.TabActive && firstVisible != null)
                    Activate(firstVisible);
            }
        }

        public void Activate() => Activate(_sheet);

        static void Activate(IXLWorksheet sheet)
        {
            foreach (var other in sheet.Workbook.Worksheets)
                other.SetTabSelected(false);
            sheet.SetTabActive().SetTabSelected();
        }

        public void AddPicture(int topRow, int leftColumn, Stream stream, int scaleWidth, int scaleHeight) =>
            _sheet.AddPicture(stream).MoveTo(_sheet.Cell(topRow, leftColumn))
                .ScaleWidth(scaleWidth / 100.0, true).ScaleHeight(scaleHeight / 100.0, true);
    }

    sealed class Range : IRange, IStyle, IFont
    {
        readonly IXLRange _range;

        public Range(IXLRange range) => _range = range;

        public IRange this[string name] => new Range(_range.Worksheet.Range(name));

        public string Text
        {
            set => _range.Value = value;
        }

        public double Number
        {
            set => _range.Value = value;
        }

        public IStyle CellStyle => this;
        public IFont Font => this;

        Syncfusion.Drawing.Color IStyle.Color
        {
            set
            {
                _range.Style.Fill.PatternType = XLFillPatternValues.Solid;
                _range.Style.Fill.BackgroundColor = XLColor.FromArgb(value.R, value.G, value.B);
            }
        }

        ExcelKnownColors IFont.Color
        {
            // Only White exists here, unlike XlsIO's full palette. Its enum name is passed to
            // ClosedXML as a colour name.
            set => _range.Style.Font.FontColor = XLColor.FromName(value.ToString());
        }
    }
}

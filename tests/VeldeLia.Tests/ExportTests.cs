/*
 * Export tests run the app on Android or WinUI, store measures or chart data, tap an export
 * control, and then check the .xlsx that came out. Exported waits until the file exists, which is
 * the last share request on mobile or a timestamp-suffixed file in the save directory on desktop,
 * and opens it with ClosedXML. Row and Column read the cells as formatted strings, so each
 * expectation is an array of strings. Every stored date comes from Start, and the expected dates
 * and times are formatted from the same value with the current culture.
 */
using ClosedXML.Excel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewsDesktop.GraphsViewsDesktop.GraphsPageDesktopComponents;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasureSummaryComponentsDesktop;
using VeldeLia.Desktop.ViewsDesktop.MeasuresViewsDesktop.MeasuresComponentsDesktop;
using VeldeLia.Mobile.Views.GraphsViews.GraphsComponents;
using VeldeLia.Resources.Strings;
using VeldeLia.Tests.Helpers;
using VeldeLia.Utils.Units;

namespace VeldeLia.Tests;

/// <summary>Measures and graphs exported into their .xlsx templates, shared (mobile) or saved into MAUI_SAVE_DIR (desktop).</summary>
public class ExportTests
{
    /// <summary>
    /// The single reference moment: stored measures and chart points are placed at offsets of
    /// seconds from it, and the month rows of the integrated-dose chart are built separately from
    /// explicit dates.
    /// </summary>
    static readonly DateTime Start = new(2025, 3, 14, 10, 30, 0);

    [Fact]
    public Task MobileSharesTheSelectedMeasures() => TestApp.Run(TestApp.Android, async app =>
    {
        await StoreMeasures(app);
        await app.Tab(AppRes.AppShell_Menu_Measures);
        await app.Click(AppRes.MeasurePage_Button_Select);
        await app.Ui(() => app.Check(AppRes.MeasurePage_CheckboxText_SelectAll));
        await app.Click(AppRes.MeasurePage_ActionButton_Export);

        // On mobile, selecting all includes the flight series "Vol AF12", so the CosmicOnAir sheet
        // must be visible.
        using var workbook = await Exported(app, "VeldeLia_Measure_Export");
        AssertMeasureSheets(workbook, withFlight: true);
    });

    [Fact]
    public Task DesktopSavesTheSelectedMeasures() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await StoreMeasures(app);
        await app.Menu(AppRes.AppShell_Menu_Measures);
        var list = await app.Ui(() => app.Find<MeasureListDesktop>());
        await app.Click(AppRes.MeasurePage_Button_Select);
        // Only the VeldeLia measure and the ground series are ticked, so the flight series is left
        // out and its sheet is expected to be hidden.
        foreach (var title in new[] { "Cave", "Forêt" })
            await app.Ui(() => list.TapItem<Measure>(measure => measure.Title == title));
        await app.Click(AppRes.MeasurePage_ActionButton_Export);

        using var workbook = await Exported(app, "VeldeLia_Measure_Export");
        AssertMeasureSheets(workbook, withFlight: false);
    });

    [Fact]
    public Task MobileSharesEachGraph() => TestApp.Run(TestApp.Android, async app =>
    {
        await StoreGraphs(app);
        await app.Tab("Graphes");
        // The mobile chart types are passed in; ExportAndCheckGraphs finds each chart on screen by
        // IsInstanceOfType.
        await ExportAndCheckGraphs(app, typeof(RealTimeDoseRateDataGraph), typeof(RealTimeCountRateDataGraph), typeof(GraphOpenRadiationCumulativeDose));
    });

    [Fact]
    public Task DesktopSavesEachGraph() => TestApp.Run(TestApp.WinUI, async app =>
    {
        await StoreGraphs(app);
        await app.Menu("Graphes");
        await ExportAndCheckGraphs(app, typeof(RealTimeDoseRateDataGraphDesktop), typeof(RealTimeCountRateDataGraphDesktop), typeof(GraphOpenRadiationCumulativeDoseDesktop));

        // The dose rate of an OpenRadiation series, from its detail page (with the end point the page's graph adds).
        await StoreMeasures(app);
        await app.Menu(AppRes.AppShell_Menu_Measures);
        await app.Ui(() => app.Find<MeasureListDesktop>().TapItem<Measure>(measure => measure.Title == "Forêt"));
        // The export button is found as the ImageButton inside the end-measure chart, not by its
        // text.
        await app.Ui(() => app.Find<ImageButton>(root: app.Find<EndMeasureDoseRateChartDesktop>()).SendClicked());
        using var workbook = await Exported(app, "VeldeLia_End_Measure_Graph_Export");
        Assert.Equal(new[] { "Date", "Time", "Dose rate (μSv/h)", "Altitude (m)" }, Row(workbook, 1, 3));
        // Column C is read from row 4 to the last filled row: the two sub-measure dose rates, 0.1
        // and 0.3, then a third row.
        Assert.Equal(new[] { "0.1", "0.3", "0" }, Column(workbook, 1, "C", 4));
        // Row 4 has four cells because the altitude column D is in use; 200 is the ground-series
        // altitude set in StoreMeasures.
        Assert.Equal(new[] { Start.ToString("dd/MM/yyyy"), Start.ToString("HH:mm:ss"), "0.1", "200" }, Row(workbook, 1, 4));
    });

    #region Helpers

    /// <summary>A VeldeLia measure with its photo, a ground series and a flight series, each series with two sub-measures.</summary>
    static Task StoreMeasures(TestApp app) => app.Ui(() =>
    {
        var photo = Path.Combine(app.Folder, "photo.png");
        // Writes the image to the file that PicturePath names, so the export has a picture to
        // place; AssertMeasureSheets expects exactly one picture, at N5.
        File.WriteAllBytes(photo, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
        new VeldeLiaMeasure(Start) { Title = "Cave", Comment = "sous-sol", ScanInfo = "QR-7", PicturePath = photo, SensorName = "VallatraStick 12-34", Duration = 90, AverageCountRate = 42,
            AverageDoseRate = 0.15, CumulativeDose = 2, ColorCumulativeDose = CumulativeDoseColor.WHITE_COLOR, Latitude = 45.1234567, Longitude = 5.5 }.Insert();
        // One ground series and one flight series; the flight flag sets IsCosmicOnAirMeasure and
        // the altitude, 10000 against 200.
        foreach (var (title, flight) in new[] { ("Forêt", false), ("Vol AF12", true) })
        {
            var serial = new OpenRadiationSerialMeasure { Title = title, Comment = "", StartDate = Start, Duration = 120, SensorName = "VallatraStick 12-34", AverageDoseRate = 0.2,
                IsCosmicOnAirMeasure = flight, FlightNumber = "AF12", MeasureEnvironment = "countryside", ColorCumulativeDose = CumulativeDoseColor.WHITE_COLOR };
            serial.Insert();
            // Each series gets two sub-measures, at +0 s with 0.1 and at +60 s with 0.3, so sheet
            // rows read the series average 0.2 and then these two values.
            foreach (var (doseRate, second) in new[] { (0.1, 0), (0.3, 60) })
                new OpenRadiationMeasure(Start.AddSeconds(second)) { OpenRadiationSerialMeasureIndex = serial.Index, Duration = 60, AverageDoseRate = doseRate, Altitude = flight ? 10000 : 200 }.Insert();
        }
    });

    static void AssertMeasureSheets(XLWorkbook workbook, bool withFlight)
    {
        Assert.Equal(new[] { "VeldeLia measures", "CosmicOnAir measures", "OpenRadiation measures" }, workbook.Worksheets.Select(sheet => sheet.Name));
        Assert.True(workbook.Worksheet(1).TabActive);
        // The second sheet's visibility follows whether a flight series was among the exported
        // measures.
        Assert.Equal(withFlight ? XLWorksheetVisibility.Visible : XLWorksheetVisibility.Hidden, workbook.Worksheet(2).Visibility);

        // Row 5 is the first data row. Duration 90 s is expected as "00h:01m:30s", and latitude
        // 45.1234567 is expected rounded to "45.12346".
        Assert.Equal(new[] { "1", Start.ToString("dd MMMM yyyy"), Start.ToLongTimeString(), "Cave", "VallatraStick 12-34", "00h:01m:30s", $"{42:0.00} cps", $"{0.15:0.00} µSv/h", $"{2:0.00} µSv",
            $"{MeasureComputer.CalculateMonthlyDose(0.15):0.00} µSv", AppRes.MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea, "QR-7", "sous-sol", "", "45.12346", "5.5" }, Row(workbook, 1, 5));
        Assert.Equal("N5", workbook.Worksheet(1).Pictures.Single().TopLeftCell.Address.ToString());
        // Sheet 3 holds only the ground series: the title on its series row and blanks on its two
        // sub-measure rows.
        Assert.Equal(new[] { "Forêt", "", "" }, Column(workbook, 3, "D"));
        Assert.Equal(new[] { "0.2", "0.1", "0.3" }, Column(workbook, 3, "H"));
        Assert.Equal(new[] { AppRes.ExportMeasureService_ExcelText_Country, "", "" }, Column(workbook, 3, "K"));
        // The altitude is blank on the series row and filled on each sub-measure row.
        Assert.Equal(new[] { "", "200", "200" }, Column(workbook, 3, "P"));
        if (withFlight)
        {
            Assert.Equal(new[] { "AF12", "", "" }, Column(workbook, 2, "K"));
            Assert.Equal(new[] { AppRes.ExportMeasure_OpenRadiationData_NoThunderstorm, "", "" }, Column(workbook, 2, "N"));
            Assert.Equal(new[] { "", "10000", "10000" }, Column(workbook, 2, "Q"));
        }
    }

    /// <summary>Two points in each real-time graph; a month of ground dose, then a month of flight dose.</summary>
    static Task StoreGraphs(TestApp app) => app.Ui(() =>
    {
        // Two points one second apart, giving rows 4 and 5 in each real-time export.
        foreach (var (doseRate, countRate, second) in new[] { (0.15, 15, 0), (0.12, 12, 1) })
        {
            new DoseRateChartDatas { Date = Start.AddSeconds(second), DataValue = doseRate }.Insert();
            new CountRateChartDatas { Date = Start.AddSeconds(second), DataValue = countRate }.Insert();
        }
        // Dose dated 2 March goes to ground and dose dated 15 April goes to flight; the expected
        // rows name each month by its first day, with 0 for the other kind.
        new GroundIntegratedDoseOpenRadiationChartDatas().SaveDose(new OpenRadiationSerialMeasure { StartDate = new DateTime(2025, 3, 2), CumulativeDose = 0.5 });
        new FlyIntegratedDoseOpenRadiationChartDatas().SaveDose(new OpenRadiationSerialMeasure { StartDate = new DateTime(2025, 4, 15), CumulativeDose = 2 });
    });

    /// <summary>Taps the export button of the dose-rate, count-rate and integrated-dose charts in turn and reads each file.</summary>
    static async Task ExportAndCheckGraphs(TestApp app, Type doseRate, Type countRate, Type integratedDose)
    {
        foreach (var (chart, file, header, values) in new[]
        {
            (doseRate, "VeldeLia_Dose_Rate_Graph_Export", new[] { "Date", "Time", "Dose rate (μSv/h)" }, new[] { "0.15", "0.12" }),
            (countRate, "VeldeLia_Count_Rate_Graph_Export", new[] { "Date", "Time", "Count rate (cps)" }, new[] { "15", "12" }),
        })
        {
            // Element plus a type predicate lets one helper serve the mobile and desktop chart
            // classes alike.
            await app.Ui(() => app.Find<ImageButton>(root: app.Find<Element>(chart.IsInstanceOfType)).SendClicked());
            using var workbook = await Exported(app, file);
            Assert.Equal(header, Row(workbook, 1, 3));
            Assert.Equal(values, Column(workbook, 1, "C", 4));
            // Only the date and time of the first point are compared, in short-date and long-time
            // form.
            Assert.Equal(new[] { Start.ToShortDateString(), Start.ToLongTimeString() }, Row(workbook, 1, 4).Take(2));
        }

        await app.Ui(() => app.Find<ImageButton>(root: app.Find<Element>(integratedDose.IsInstanceOfType)).SendClicked());
        using var months = await Exported(app, "VeldeLia_Integrated_Dose_Graph_Export");
        Assert.Equal(new[] { "Month", "Ground dose (μSv)", "Flight dose (μSv)" }, Row(months, 1, 3));
        Assert.Equal(new[] { new DateTime(2025, 3, 1).ToString("MMMM yyyy"), "0.5", "0" }, Row(months, 1, 4));
        Assert.Equal(new[] { new DateTime(2025, 4, 1).ToString("MMMM yyyy"), "0", "2" }, Row(months, 1, 5));
    }

    /// <summary>The file the app exported under this name: the last one shared (mobile) or the one saved into MAUI_SAVE_DIR (desktop).</summary>
    static async Task<XLWorkbook> Exported(TestApp app, string name)
    {
        string path = null;
        // Polls until the file shows up or the main thread records an unhandled exception. A Shell
        // main page means mobile, so the last share request must carry exactly name.xlsx;
        // otherwise the save directory must hold one file matching name_*.xlsx, and more than one
        // makes SingleOrDefault throw.
        await app.Until(() => !MainThread.UnhandledExceptions.IsEmpty || (path = app.Application.MainPage is Shell
            ? Share.Requests.LastOrDefault()?.File.FullPath is string shared && Path.GetFileName(shared) == name + ".xlsx" ? shared : null
            : Directory.GetFiles(app.SaveDirectory, name + "_*.xlsx").SingleOrDefault()) != null);
        // Checked after the wait, so a failing export shows its exception instead of timing out on
        // a missing file.
        Assert.Empty(MainThread.UnhandledExceptions);
        // The bytes are read into memory, so the workbook does not keep the exported file open.
        return new XLWorkbook(new MemoryStream(File.ReadAllBytes(path)));
    }

    /// <summary>
    /// Reads from column 1 to the sheet's last used column, so blank cells inside that width come
    /// back as "".
    /// </summary>
    static string[] Row(XLWorkbook workbook, int sheet, int row) =>
        workbook.Worksheet(sheet).Row(row).Cells(1, workbook.Worksheet(sheet).LastColumnUsed().ColumnNumber()).Select(cell => cell.GetFormattedString()).ToArray();

    /// <summary>The cells of a column from a row to the last row filled.</summary>
    static string[] Column(XLWorkbook workbook, int sheet, string column, int from = 5)
    {
        var worksheet = workbook.Worksheet(sheet);
        // The count is last used row − from + 1; for example, with from 5 and last row 7 it reads
        // rows 5, 6 and 7.
        return Enumerable.Range(from, worksheet.LastRowUsed().RowNumber() - from + 1).Select(row => worksheet.Cell(column + row).GetFormattedString()).ToArray();
    }

    #endregion
}

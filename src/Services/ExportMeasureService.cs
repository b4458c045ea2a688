/*
 * Builds an Excel export of the selected measures from an embedded template chosen by language,
 * then hands the file to the user. ExportMeasures puts each measure into one of three lists. Each
 * list fills its matching worksheet through one of the three Add...ToSheet methods, and worksheets
 * with no measures are hidden. On Android and iOS the workbook is written and shared; elsewhere a
 * save dialog is shown. Every sheet is filled from row 5 down. After sharing or saving, the
 * selection mode of the mobile or desktop measures page view model is stopped.
 */
using CommunityToolkit.Maui.Storage;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Mobile.ViewModels.MeasuresViewModels;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils;
using VeldeLia.Utils.Units;
using Syncfusion.Drawing;
using Syncfusion.XlsIO;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using ApplicationArea = Microsoft.Maui.ApplicationModel;
using Color = Syncfusion.Drawing.Color;

namespace VeldeLia.Services
{
    /// <summary>
    /// Holds no state between exports and is reached through the shared Instance; each
    /// ExportMeasures call creates its own ExcelEngine and workbook.
    /// </summary>
    public class ExportMeasureService
    {
        public static ExportMeasureService Instance { get; } = new ExportMeasureService();

        /// <summary>
        /// Create Excel file with the measure(s) selected and save it
        /// </summary>
        /// <param name="selectedListOfMeasure">List of measure(s) selected</param>
        /// <returns></returns>
        public async Task ExportMeasures(ObservableCollection<Measure> selectedListOfMeasure)
        {
            Stream template_stream = GetTemplate();
            ExcelEngine excelEngine = new ExcelEngine();
            IWorkbook workbook = excelEngine.Excel.Workbooks.Open(template_stream);
            // The template stream is released as soon as the workbook has been opened from it;
            // from here on the workbook is edited in memory.
            template_stream.Dispose();

            ObservableCollection<VeldeLiaMeasure> listOfVeldeLiaMeasure = new();
            ObservableCollection<OpenRadiationSerialMeasure> listOfOpenRadiationSerialMeasure = new();
            ObservableCollection<OpenRadiationSerialMeasure> listOfCosmicOnAirMeasure = new();

            // A measure that is not a VeldeLiaMeasure is treated as an OpenRadiationSerialMeasure
            // and sorted by IsCosmicOnAirMeasure, so the Cosmic On Air and plain Open Radiation
            // serial measures end up on different sheets.
            foreach (Measure measure in selectedListOfMeasure)
            {
                if (measure is VeldeLiaMeasure)
                {
                    listOfVeldeLiaMeasure.Add((VeldeLiaMeasure)measure);
                }
                else if ((measure as OpenRadiationSerialMeasure).IsCosmicOnAirMeasure)
                {
                    listOfCosmicOnAirMeasure.Add((OpenRadiationSerialMeasure)measure);
                }
                else
                {
                    listOfOpenRadiationSerialMeasure.Add((OpenRadiationSerialMeasure)measure);
                }
            }
            // The worksheet indices follow the template layout: index 0 takes VeldeLia measures, 1
            // Cosmic On Air and 2 Open Radiation. The pairing of lists to sheets below depends on
            // this order.
            IWorksheet sheet_measure = workbook.Worksheets[0];
            IWorksheet sheet_cosmic_on_air = workbook.Worksheets[1];
            IWorksheet sheet_open_radiation = workbook.Worksheets[2];

            // A sheet is filled only when its list has measures; otherwise it is hidden, so the
            // file shows only the tables that have data. Only the VeldeLia sheet is made active,
            // and only when it has data.
            if (listOfVeldeLiaMeasure.Count > 0)
            {
                AddVeldeLiaMeasuresToSheet(sheet_measure, listOfVeldeLiaMeasure);
                sheet_measure.Activate();
            }
            else
            {
                sheet_measure.Visibility = WorksheetVisibility.Hidden;
            }

            if (listOfCosmicOnAirMeasure.Count > 0)
            {
                AddCosmicOnAirMeasuresToSheet(sheet_cosmic_on_air, listOfCosmicOnAirMeasure);
            }
            else
            {
                sheet_cosmic_on_air.Visibility = WorksheetVisibility.Hidden;
            }

            if (listOfOpenRadiationSerialMeasure.Count > 0)
            {
                AddOpenRadiationMeasuresToSheet(sheet_open_radiation, listOfOpenRadiationSerialMeasure);
            }
            else
            {
                sheet_open_radiation.Visibility = WorksheetVisibility.Hidden;
            }

            // Both branches await their task and then stop the selection mode of the page that
            // started the export.
            if (Utils.PlatformChecker.IsAndroid() || Utils.PlatformChecker.IsiOs())
            { await ShareFile(workbook); }
            else
            { await SaveMeasure(workbook); }
        }

        /// <summary>
        /// Get the corresponding measure export template according to the mobile language setting
        /// </summary>
        /// <returns> Excel Measure Template </returns>
        private Stream GetTemplate()
        {
            // The templates are embedded resources in the assembly that defines App.
            var _assembly = typeof(App).GetTypeInfo().Assembly;
            
            // Only the exact culture name fr-FR selects the French template. Any other culture,
            // including other French variants such as fr-CA or fr-BE, gets the English one.
            if(System.Globalization.CultureInfo.CurrentCulture.ToString() == "fr-FR")
            { return _assembly.GetManifestResourceStream("VeldeLia.Resources.Templates.ExportMeasureTemplateFr.xlsx"); }
            else
            { return _assembly.GetManifestResourceStream("VeldeLia.Resources.Templates.ExportMeasureTemplateEn.xlsx"); }
        }

        /// <summary>
        /// Save and share the created Excel file (used in Android & iOS)
        /// </summary>
        /// <param name="workbook"> Created workbook (Excel file) </param>
        /// <returns></returns>
        private async Task ShareFile(IWorkbook workbook)
        {
            // save the workbook in a memory stream
            var ms = new MemoryStream();
            // ToArray reads the bytes back later, so the stream position left by SaveAs does not
            // matter here. The export path is the temp directory plus a fixed file name, so each
            // share reuses and overwrites the same file.
            workbook.SaveAs(ms);

            // Create a temporary file
            string tempFilePath = Path.GetTempFileName();

            // Renaming the temporary file with the Excel workbook name
            string excelFilePath = Path.Combine(Path.GetDirectoryName(tempFilePath), "VeldeLia_Measure_Export.xlsx");

            // Check that the file name doesnt exist, and move the temp file to the new name
            if (File.Exists(excelFilePath) is false){ File.Move(tempFilePath, excelFilePath); }

            // Write the Excel data to the new temp file
            File.WriteAllBytes(excelFilePath, ms.ToArray());

            //Share the Excel file
            await ApplicationArea.DataTransfer.Share.Default.RequestAsync(new ApplicationArea.DataTransfer.ShareFileRequest
            {
                File = new ApplicationArea.DataTransfer.ShareFile(excelFilePath)
            });

            MeasurePageViewModel.Instance.StopSelection(); //Stop the selection mode and destroy the save list collections
            // GetTempFileName creates an empty file. If the move above ran, this path no longer
            // exists and File.Delete does nothing; if the export name was already taken, this
            // deletes the leftover empty temp file.
            File.Delete(tempFilePath);
        }
        /// <summary>
        /// Used on platforms other than Android and iOS: the CommunityToolkit FileSaver lets the
        /// user pick where to store the workbook, and then the desktop measures page leaves
        /// selection mode.
        /// </summary>
        private async Task SaveMeasure(IWorkbook workbook)
        {
            // save the workbook in a memory stream
            var ms = new MemoryStream();
            workbook.SaveAs(ms);
            // SaveAs leaves the position at the end of the stream; rewinding to 0 lets FileSaver
            // read the whole workbook instead of nothing.
            ms.Position = 0;
            // The suffix is the local time down to the second, on a 24-hour clock, so exports made
            // at different seconds get different default names.
            string fileName = $"VeldeLia_Measure_Export_{DateTime.Now.ToString("yyyyMMdd_HHmmss")}.xlsx";
            await FileSaver.Default.SaveAsync(fileName, ms, default); //Show the save file window

            MeasuresPageViewModelDesktop.Instance.StopSelection();
        }

        /// <summary>
        /// Export VeldeLia measures in Excel sheet
        /// </summary>
        /// <param name="sheet">Excel worksheet</param>
        /// <param name="selectedListOfMeasure">List of measures to export</param>
        public void AddVeldeLiaMeasuresToSheet(IWorksheet sheet, ObservableCollection<VeldeLiaMeasure> selectedListOfMeasure)
        {
            int number_row = 5;
            int number_line = 1;
            double cpm;
            double dose_in_current_unity;
            double monthly_dose;
            foreach (VeldeLiaMeasure measure in selectedListOfMeasure)
            {
                //Line number
                sheet["A" + number_row].Text = $"{number_line}";

                //Date
                sheet["B" + number_row].Text = measure.StartDate.ToString("dd MMMM yyyy");

                //Hours
                sheet["C" + number_row].Text = $"{measure.StartDate.ToLongTimeString()}";

                //Name
                sheet["D" + number_row].Text = $"{measure.Title}";

                //Sensor
                sheet["E" + number_row].Text = $"{measure.SensorName}";

                //Duration
                TimeSpan timeduration = TimeSpan.FromSeconds((double)measure.Duration);
                // Only the Hours, Minutes and Seconds parts are shown, so any whole days are
                // dropped: 3725 s gives 01h:02m:05s, while 90000 s gives 01h:00m:00s.
                sheet["F" + number_row].Text = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", timeduration.Hours, timeduration.Minutes, timeduration.Seconds);

                //CountRate
                cpm = measure.AverageCountRate;
                // The count rate is written as text built from the CountUnit and TimeUnit parts
                // returned by SetCountRateUnity, not as a number. The Cosmic On Air and Open
                // Radiation sheets write raw numbers instead.
                sheet["G" + number_row].Text = $"{cpm.SetCountRateUnity().CountUnit} {cpm.SetCountRateUnity().TimeUnit}";

                //Doserate
                dose_in_current_unity = measure.AverageDoseRate;
                // Dose rate, cumulative dose and monthly dose are also text, made of UnitValue
                // followed by UnitString, so Excel cannot calculate with these cells.
                sheet["H" + number_row].Text = $"{dose_in_current_unity.SetDoseRateUnity().UnitValue} {dose_in_current_unity.SetDoseRateUnity().UnitString}";

                //Dose
                dose_in_current_unity = measure.CumulativeDose;
                sheet["I" + number_row].Text = $"{dose_in_current_unity.SetCumulativeDoseUnity().UnitValue} {dose_in_current_unity.SetCumulativeDoseUnity().UnitString}";

                //Monthly_Dose
                monthly_dose = MeasureComputer.CalculateMonthlyDose(measure.AverageDoseRate);
                // The monthly dose comes from the average dose rate through
                // MeasureComputer.CalculateMonthlyDose and is shown with the cumulative-dose
                // units.
                sheet["J" + number_row].Text = $"{monthly_dose.SetCumulativeDoseUnity().UnitValue} {monthly_dose.SetCumulativeDoseUnity().UnitString}";

                //Dose_Bar_Color
                sheet["K" + number_row].CellStyle.Color = measure.ColorCumulativeDose.ConvertCumulativeDoseColorToSyncfusionColor().Item1;
                // ConvertCumulativeDoseColorToSyncfusionColor returns a pair: Item1 fills the cell
                // background and Item2 is the text written into the same cell.
                sheet["K" + number_row].Text = measure.ColorCumulativeDose.ConvertCumulativeDoseColorToSyncfusionColor().Item2;

                //Scan_Info
                sheet["L" + number_row].Text = $"{measure.ScanInfo}";

                //Comment
                sheet["M" + number_row].Text = $"{measure.Comment}";

                //Picture
                if (!string.IsNullOrEmpty(measure.PicturePath))
                {
                    // The picture is anchored at this measure's row in column 14 (N), between the
                    // comment and latitude columns. The image is opened from the stored local
                    // path, and FileMode.Open throws if that file is gone.
                    FileStream imageStream = new FileStream(measure.PicturePath, FileMode.Open, FileAccess.Read);
                    sheet.Pictures.AddPicture(number_row, 14, imageStream, 3, 3);
                }

                //Location
                sheet["O" + number_row].Number = Math.Round(measure.Latitude, 5);
                // Coordinates are written as numbers rounded to 5 decimals, for example 48.8566139
                // becomes 48.85661. A measure saved without a location fix exports 0 and 0.
                sheet["P" + number_row].Number = Math.Round(measure.Longitude, 5);

                // Each VeldeLia measure takes exactly one row, so the row and line counters move
                // together.
                number_row++;
                number_line++;
            }
        }

        /// <summary>
        /// Export Cosmic On Air measures in Excel sheet
        /// </summary>
        /// <param name="sheet">Excel worksheet</param>
        /// <param name="selectedListOfMeasure">List of measures to export</param>
        public void AddCosmicOnAirMeasuresToSheet(IWorksheet sheet, ObservableCollection<OpenRadiationSerialMeasure> selectedListOfMeasure)
        {
            int number_row = 5;
            int number_line = 1;
            double monthly_dose;
            foreach (OpenRadiationSerialMeasure measure in selectedListOfMeasure)
            {
                //Line number
                sheet["A" + number_row].Text = $"{number_line}";

                //Date
                sheet["B" + number_row].Text = measure.StartDate.ToString("dd MMMM yyyy");

                //Hours
                sheet["C" + number_row].Text = $"{measure.StartDate.ToLongTimeString()}";

                //Name
                sheet["D" + number_row].Text = $"{measure.Title}";

                //Sensor
                sheet["E" + number_row].Text = $"{measure.SensorName}";

                //Duration
                TimeSpan timeduration = TimeSpan.FromSeconds((double)measure.Duration);
                sheet["F" + number_row].Text = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", timeduration.Hours, timeduration.Minutes, timeduration.Seconds);

                //CountRate
                sheet["G" + number_row].Number = measure.AverageCountRate;

                //Doserate
                sheet["H" + number_row].Number = measure.AverageDoseRate;

                //Dose
                sheet["I" + number_row].Number = measure.CumulativeDose;

                //Monthly_Dose
                monthly_dose = MeasureComputer.CalculateMonthlyDose(measure.AverageDoseRate);
                sheet["J" + number_row].Number = monthly_dose;

                //Flight number
                sheet["K" + number_row].Text = measure.FlightNumber;

                //Flight departure airport
                sheet["L" + number_row].Text = measure.DepartureAirport;

                //Flight destination airport
                sheet["M" + number_row].Text = measure.ArrivalAirport;

                //Thunderstorm
                sheet["N" + number_row].Text = measure.ThunderstormDuringFlight ? AppRes.ExportMeasure_OpenRadiationData_Thunderstorm : AppRes.ExportMeasure_OpenRadiationData_NoThunderstorm;

                // Formatting of the table header
                sheet.Range[$"A{number_row}:Q{number_row}"].CellStyle.Color = Color.FromArgb(0, 85, 144, 179);
                // The styling covers columns A to Q of the summary row just filled, which sets it
                // apart from its unstyled data-point rows; Q is the last column used and holds
                // altitude.
                sheet.Range[$"A{number_row}:Q{number_row}"].CellStyle.Font.Color = ExcelKnownColors.White;

                // Steps past the summary row so the data points start on the next row.
                number_row++;

                // Data points are looked up by the serial measure's Index through a new
                // OpenRadiationMeasure instance. A serial measure with no points leaves only its
                // summary row.
                foreach (OpenRadiationMeasure dataPoint in new OpenRadiationMeasure().SelectBySerialMeasureId(measure.Index))
                {

                    // Time of measurement
                    sheet["C" + number_row].Text = dataPoint.StartDate.ToLongTimeString();

                    // Sensor ID of the measurement
                    sheet["E" + number_row].Text = measure.SensorName;

                    // Duration of the measurement
                    TimeSpan timedurationData = TimeSpan.FromSeconds((double)dataPoint.Duration);
                    // Data-point durations use the same parts but no colons, for example 3725 s
                    // gives 01h02m05s.
                    sheet["F" + number_row].Text = string.Format("{0:D2}h{1:D2}m{2:D2}s", timedurationData.Hours, timedurationData.Minutes, timedurationData.Seconds);

                    // Count rate
                    sheet["G" + number_row].Number = dataPoint.AverageCountRate;

                    //Doserate
                    sheet["H" + number_row].Number = dataPoint.AverageDoseRate;

                    //Dose
                    sheet["I" + number_row].Number = dataPoint.CumulativeDose;

                    //Location
                    sheet["O" + number_row].Number = Math.Round(dataPoint.Latitude, 5);
                    sheet["P" + number_row].Number = Math.Round(dataPoint.Longitude, 5);

                    // Altitude goes in column Q, after latitude in O and longitude in P; the Open
                    // Radiation sheet moves these three one column to the left.
                    sheet["Q" + number_row].Number = Math.Round(dataPoint.Altitude, 5);
                    
                    number_row ++;
                }

                // The line number moves only after all of this serial measure's data points have
                // been written.
                number_line ++;
            }
        }

        /// <summary>
        /// Export Open Radiation measures in Excel document
        /// </summary>
        /// <param name="sheet">Excel worksheet</param>
        /// <param name="selectedListOfMeasure">List of measures to export</param>
        public void AddOpenRadiationMeasuresToSheet(IWorksheet sheet, ObservableCollection<OpenRadiationSerialMeasure> selectedListOfMeasure)
        {
            // Uses the same summary-plus-data-points layout as the Cosmic On Air sheet, but column
            // K holds the environment, L and M the measuring conditions, and coordinates sit in N
            // to P.
            int number_row = 5;
            int number_line = 1;
            double monthly_dose;
            foreach (OpenRadiationSerialMeasure measure in selectedListOfMeasure)
            {
                //Line number
                sheet["A" + number_row].Text = $"{number_line}";

                //Date
                sheet["B" + number_row].Text = measure.StartDate.ToString("dd MMMM yyyy");

                //Hours
                sheet["C" + number_row].Text = $"{measure.StartDate.ToLongTimeString()}";

                //Name
                sheet["D" + number_row].Text = $"{measure.Title}";

                //Sensor
                sheet["E" + number_row].Text = $"{measure.SensorName}";

                //Duration
                TimeSpan timeduration = TimeSpan.FromSeconds((double)measure.Duration);
                sheet["F" + number_row].Text = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", timeduration.Hours, timeduration.Minutes, timeduration.Seconds);

                //CountRate
                sheet["G" + number_row].Number = measure.AverageCountRate;

                //Doserate
                sheet["H" + number_row].Number = measure.AverageDoseRate;

                //Dose
                sheet["I" + number_row].Number = measure.CumulativeDose;

                //Monthly_Dose
                monthly_dose = MeasureComputer.CalculateMonthlyDose(measure.AverageDoseRate);
                sheet["J" + number_row].Number = monthly_dose;

                //Environnement
                string environment = measure.MeasureEnvironment;
                // Only these four environment values are translated. Any other value, including
                // null, matches no case and leaves cell K empty.
                switch (environment)
                {
                    case("countryside"):
                        sheet["K" + number_row].Text = AppRes.ExportMeasureService_ExcelText_Country;
                        break;
                    case ("city"):
                        sheet["K" + number_row].Text = AppRes.ExportMeasureService_ExcelText_City;
                        break;
                    case ("inside"):
                        sheet["K" + number_row].Text = AppRes.ExportMeasureService_ExcelText_Inside;
                        break;
                    case ("ontheroad"):
                        sheet["K" + number_row].Text = AppRes.ExportMeasureService_ExcelText_OnTheRoad;
                        break;
                }

                //Measurementr height
                sheet["L" + number_row].Text = measure.MeasurementHeight == 0 ? AppRes.ExportMeasureService_ExcelText_OnTheGround : AppRes.ExportMeasureService_ExcelText_AtOneMeter;

                //Rain
                sheet["M" + number_row].Text = measure.IsRainingDuringMeasurement ? AppRes.ExportMeasureService_ExcelText_Rain : AppRes.ExportMeasureService_ExcelText_NoRain;

                // Formatting of the table header
                sheet.Range[$"A{number_row}:P{number_row}"].CellStyle.Color = Color.FromArgb(0, 85, 144, 179);
                // The styling stops at P because altitude in P is this sheet's last column.
                sheet.Range[$"A{number_row}:P{number_row}"].CellStyle.Font.Color = ExcelKnownColors.White;

                number_row++;

                // As on the Cosmic On Air sheet, the points are loaded by the serial measure's
                // Index and written below its summary row.
                foreach (OpenRadiationMeasure dataPoint in new OpenRadiationMeasure().SelectBySerialMeasureId(measure.Index))
                {

                    // Time of measurement
                    sheet["C" + number_row].Text = dataPoint.StartDate.ToLongTimeString();

                    // Sensor ID of the measurement
                    sheet["E" + number_row].Text = measure.SensorName;

                    // Duration of the measurement
                    TimeSpan timedurationData = TimeSpan.FromSeconds((double)dataPoint.Duration);
                    sheet["F" + number_row].Text = string.Format("{0:D2}h{1:D2}m{2:D2}s", timedurationData.Hours, timedurationData.Minutes, timedurationData.Seconds);

                    // Count rate
                    sheet["G" + number_row].Number = dataPoint.AverageCountRate;

                    // DoseRate
                    sheet["H" + number_row].Number = dataPoint.AverageDoseRate;

                    //Dose
                    sheet["I" + number_row].Number = dataPoint.CumulativeDose;

                    //Location
                    sheet["N" + number_row].Number = Math.Round(dataPoint.Latitude, 5);
                    sheet["O" + number_row].Number = Math.Round(dataPoint.Longitude, 5);
                    sheet["P" + number_row].Number = Math.Round(dataPoint.Altitude, 5);

                    number_row++;
                }

                // The line number moves only after all data points of this serial measure.
                number_line ++;
            }
        }
    }
}

/*
 * Fills localized Excel templates with chart data and hands the result to the user. Each of the
 * four public Export methods follows the same path: load an embedded .xlsx template chosen by
 * culture, open it with Syncfusion XlsIO, and write the data into the first sheet from row 4 down
 * through the matching Complete method. On Android and iOS the workbook then goes to ShareFile
 * under a fixed name. On other platforms SaveFile lets the user pick a location, with a
 * timestamped name. The class holds no state between calls.
 */
using VeldeLia.Datas.Graphs;
using VeldeLia.Datas.Measures;
using VeldeLia.Utils;
using Syncfusion.XlsIO;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Reflection;
using ShareFile = Microsoft.Maui.ApplicationModel.DataTransfer.ShareFile;
using CommunityToolkit.Maui.Storage;
using Microsoft.Maui.ApplicationModel.DataTransfer;

namespace VeldeLia.Services
{
    public class ExportGraphsService
    {
        public static ExportGraphsService Instance { get; } = new ExportGraphsService();

        /// <summary>
        /// Writes the workbook to a file in the temp directory under the given name, then opens the
        /// platform share sheet on that file.
        /// </summary>
        private async Task ShareFile(IWorkbook workbook, string filename)
        {
            var stream = new MemoryStream();
            workbook.SaveAs(stream);

            // GetTempFileName creates an empty file, which only serves to find the temp directory
            // and is then moved to or deleted.
            string tempFilePath = Path.GetTempFileName();
            string filePath = Path.Combine(Path.GetDirectoryName(tempFilePath), filename);

            // When no file has this name yet, the empty temp file is renamed to it, so
            // tempFilePath no longer exists and the later Delete has nothing to remove.
            if (!File.Exists(filePath))
                File.Move(tempFilePath, filePath);

            // WriteAllBytes overwrites any file already there, so each export to the same fixed
            // name replaces the previous one.
            File.WriteAllBytes(filePath, stream.ToArray());

            await Microsoft.Maui.ApplicationModel.DataTransfer.Share.Default.RequestAsync(new ShareFileRequest
            {
                File = new ShareFile(filePath)
            });

            // Removes the unused temp file when the target name already existed; File.Delete does
            // not throw for a path that is gone.
            File.Delete(tempFilePath);
        }

        /// <summary>
        /// Lets the user choose where to save the workbook through the CommunityToolkit file saver.
        /// </summary>
        private async Task SaveFile(IWorkbook workbook, string filename)
        {
            var stream = new MemoryStream();
            workbook.SaveAs(stream);
            // SaveAs leaves the position at the end; rewinding lets the saver read the content
            // from the start instead of an empty tail.
            stream.Position = 0;

            var path = await FileSaver.Default.SaveAsync(filename, stream);
        }

        //export dose rate for end measure
        public async Task ExportOpenRadiationEndMeasureGraphs(ObservableCollection<OpenRadiationMeasure> selectedListOfMeasure)
        {
            var templateStream = GetOpenRadiationEndMeasureChartExportTemplate();

            // ouvrir le modele excel
            IWorkbook workbook = new ExcelEngine().Excel.Workbooks.Open(templateStream);
            // Disposed as soon as Open returns; every later step uses only the workbook.
            templateStream.Dispose();

            IWorksheet sheet = workbook.Worksheets[0];

            CompleteEndMeasureGraphExportFile(sheet, selectedListOfMeasure);

             // Mobile uses a fixed file name, desktop a name stamped in yyyyMMdd_HHmmss form, so
             // desktop saves made in different seconds get different names.
             if (PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
                 await ShareFile(workbook, "VeldeLia_End_Measure_Graph_Export.xlsx");
             else
                 await SaveFile(workbook, $"VeldeLia_End_Measure_Graph_Export_{DateTime.Now:yyyyMMdd_HHmmss}.xlsx");
        }
        private Stream GetOpenRadiationEndMeasureChartExportTemplate()
        {
            var assembly = typeof(App).GetTypeInfo().Assembly;

            // Only the exact culture name fr-FR picks the French template; any other culture,
            // fr-CA or fr-BE included, gets English. GetManifestResourceStream returns null if the
            // resource name is not found.
            if (System.Globalization.CultureInfo.CurrentCulture.ToString() == "fr-FR")
                return assembly.GetManifestResourceStream("VeldeLia.Resources.Templates.ExportEndMeasureOpenRadiationGraphFr.xlsx");
            else
                return assembly.GetManifestResourceStream("VeldeLia.Resources.Templates.ExportEndMeasureOpenRadiationGraphEn.xlsx");
        }
        /// <summary>
        /// Writes one row per measure, in list order, from row 4 down; rows above it stay as in the
        /// template. An empty list writes nothing.
        /// </summary>
        public void CompleteEndMeasureGraphExportFile(IWorksheet sheet, ObservableCollection<OpenRadiationMeasure> selectedListOfMeasure)
        {
            int index = 4;

            for (int i = 0; i < selectedListOfMeasure.Count; i++)
            {
                sheet[$"A{index}"].Text = selectedListOfMeasure[i].StartDate.Date.ToString("dd/MM/yyyy");
                sheet[$"B{index}"].Text = selectedListOfMeasure[i].StartDate.ToString("HH:mm:ss");
                sheet[$"C{index}"].Number = (selectedListOfMeasure[i].AverageDoseRate);
                // The cast drops the fraction toward zero, so an altitude of 152.9 is written as
                // 152.
                sheet[$"D{index}"].Number = ((int)selectedListOfMeasure[i].Altitude);
                index++;
            }
        }

        //export dose rate for integratedDoseChart
        public async Task ExportIntegratedDoseRateGraphs(ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas> listOfProfessionalDose, ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas> listOfOtherDose)
        {

            var templateStream = GetIntegratedDoseChartExportTemplate();

            // ouvrir le modele excel
            IWorkbook workbook = new ExcelEngine().Excel.Workbooks.Open(templateStream);
            templateStream.Dispose();

            IWorksheet sheet = workbook.Worksheets[0];

            CompleteIntegratedDoseGraphExportFile(sheet, listOfProfessionalDose, listOfOtherDose);

            if (PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
                await ShareFile(workbook, "VeldeLia_Integrated_Dose_Graph_Export.xlsx");
            else
                await SaveFile(workbook, $"VeldeLia_Integrated_Dose_Graph_Export_{DateTime.Now:yyyyMMdd_HHmmss}.xlsx");

        }
        private Stream GetIntegratedDoseChartExportTemplate()
        {
            var assembly = typeof(App).GetTypeInfo().Assembly;

            if (System.Globalization.CultureInfo.CurrentCulture.ToString() == "fr-FR")
                return assembly.GetManifestResourceStream("VeldeLia.Resources.Templates.ExportOpenRadiationIntegratedDoseChart.ExportOpenRadiationIntegratedDoseChartFr.xlsx");

            else
                return assembly.GetManifestResourceStream("VeldeLia.Resources.Templates.ExportOpenRadiationIntegratedDoseChart.ExportOpenRadiationIntegratedDoseChartEn.xlsx");
        }
        public void CompleteIntegratedDoseGraphExportFile(IWorksheet sheet, ObservableCollection<GroundIntegratedDoseOpenRadiationChartDatas> listOfProfessionalDose, ObservableCollection<FlyIntegratedDoseOpenRadiationChartDatas> listOfOtherDose)
        {
            int index = 4;
            // Builds one row per distinct month found in either list, sorted ascending, so both
            // series share a single axis. For example, if the ground list has months 1 and 3 and
            // the fly list month 2, three rows are written: month 2 gets 0 in column B, and months
            // 1 and 3 get 0 in column C.
            foreach(var month in listOfProfessionalDose.Select(m => m.Month).Union(listOfOtherDose.Select(m => m.Month)).OrderBy(m => m))
            {
                // The month name follows the current culture, so a French device writes French
                // month names.
                sheet[$"A{index}"].Text = month.Date.ToString("MMMM yyyy");
                // If a list holds the same month twice, only its first entry is written.
                sheet[$"B{index}"].Number = listOfProfessionalDose.FirstOrDefault(m => m.Month == month)?.DoseValue ?? 0;
                sheet[$"C{index}"].Number = listOfOtherDose.FirstOrDefault(m => m.Month == month)?.DoseValue ?? 0;
                index++;
            }
        }

        //export dose rate for doseRate
        public async Task ExportDoseRateGraphs(ObservableCollection<DoseRateChartDatas> listOfDoseRate)
        {

            var templateStream = GetDoseRateChartExportTemplate();

            // ouvrir le modele excel
            IWorkbook workbook = new ExcelEngine().Excel.Workbooks.Open(templateStream);
            templateStream.Dispose();

            IWorksheet sheet = workbook.Worksheets[0];

            CompleteDoseRateGraphExportFile(sheet, listOfDoseRate);

            if (PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
                await ShareFile(workbook, "VeldeLia_Dose_Rate_Graph_Export.xlsx");
            else
                await SaveFile(workbook, $"VeldeLia_Dose_Rate_Graph_Export_{DateTime.Now:yyyyMMdd_HHmmss}.xlsx");

        }
        private Stream GetDoseRateChartExportTemplate()
        {
            var assembly = typeof(App).GetTypeInfo().Assembly;

            if (CultureInfo.CurrentCulture.ToString() == "fr-FR")
                return assembly.GetManifestResourceStream("VeldeLia.Resources.Templates.ExportDoseRateGraphFr.xlsx");
            
            else
                return assembly.GetManifestResourceStream("VeldeLia.Resources.Templates.ExportDoseRateGraphEn.xlsx");
        }
        /// <summary>
        /// Writes one row per dose-rate point from row 4: date text, time text and the value as a
        /// number.
        /// </summary>
        public void CompleteDoseRateGraphExportFile(IWorksheet sheet, ObservableCollection<DoseRateChartDatas> listOfDoseRate)
        {
            int index = 4;
            foreach (DoseRateChartDatas item in listOfDoseRate)
            {
                // ToShortDateString and ToLongTimeString follow the current culture's patterns, so
                // the text layout differs between devices.
                sheet[$"A{index}"].Text = item.Date.ToShortDateString();
                sheet[$"B{index}"].Text = item.Date.ToLongTimeString();
                sheet[$"C{index}"].Number = (item.DataValue);
                index++;
            }
        }

        //export count rate for countRate
        public async Task ExportCountRateGraphs(ObservableCollection<CountRateChartDatas> listOfCountRate)
        {

            var templateStream = GetCountRateChartExportTemplate();

            // ouvrir le modele excel
            IWorkbook workbook = new ExcelEngine().Excel.Workbooks.Open(templateStream);
            templateStream.Dispose();

            IWorksheet sheet = workbook.Worksheets[0];

            CompleteCountRateGraphExportFile(sheet, listOfCountRate);

            if (PlatformChecker.IsAndroid() || PlatformChecker.IsiOs())
                await ShareFile(workbook, "VeldeLia_Count_Rate_Graph_Export.xlsx");
            else
                await SaveFile(workbook, $"VeldeLia_Count_Rate_Graph_Export_{DateTime.Now:yyyyMMdd_HHmmss}.xlsx");

        }
        private Stream GetCountRateChartExportTemplate()
        {
            var assembly = typeof(App).GetTypeInfo().Assembly;

            if (CultureInfo.CurrentCulture.ToString() == "fr-FR")
                return assembly.GetManifestResourceStream("VeldeLia.Resources.Templates.ExportCountRateGraphFr.xlsx");
            
            else
                return assembly.GetManifestResourceStream("VeldeLia.Resources.Templates.ExportCountRateGraphEn.xlsx");
        }
        /// <summary>
        /// Mirrors CompleteDoseRateGraphExportFile for count-rate points, with the same row layout
        /// starting at row 4.
        /// </summary>
        public void CompleteCountRateGraphExportFile(IWorksheet sheet, ObservableCollection<CountRateChartDatas> listOfDoseRate)
        {
            int index = 4;
            foreach (CountRateChartDatas item in listOfDoseRate)
            {
                sheet[$"A{index}"].Text = item.Date.ToShortDateString();
                sheet[$"B{index}"].Text = item.Date.ToLongTimeString();
                sheet[$"C{index}"].Number = (item.DataValue);
                index++;
            }
        }
    }
}

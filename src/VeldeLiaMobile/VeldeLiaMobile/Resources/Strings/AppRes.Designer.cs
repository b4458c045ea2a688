namespace VeldeLia.Resources.Strings {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppRes() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager Du cache, créée par
        ///   la classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VeldeLia.Resources.Strings.AppRes", typeof(AppRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AlerteLatitudeLongitudeDialogDesktop_Message_WarningLatitudeAndLongitude0 {
            get {
                return ResourceManager.GetString("AlerteLatitudeLongitudeDialogDesktop_Message_WarningLatitudeAndLongitude0", resourceCulture);
            }
        }
        
        public static string AlerteLatitudeLongitudeDialogDesktop_Title_LatitudeLongitude {
            get {
                return ResourceManager.GetString("AlerteLatitudeLongitudeDialogDesktop_Title_LatitudeLongitude", resourceCulture);
            }
        }
        
        public static string AppShell_Menu_Graphs {
            get {
                return ResourceManager.GetString("AppShell_Menu_Graphs", resourceCulture);
            }
        }
        
        public static string AppShell_Menu_Map {
            get {
                return ResourceManager.GetString("AppShell_Menu_Map", resourceCulture);
            }
        }
        
        public static string AppShell_Menu_Measures {
            get {
                return ResourceManager.GetString("AppShell_Menu_Measures", resourceCulture);
            }
        }
        
        public static string AppShell_Menu_Parameters {
            get {
                return ResourceManager.GetString("AppShell_Menu_Parameters", resourceCulture);
            }
        }
        
        public static string AppShell_Menu_Sensors {
            get {
                return ResourceManager.GetString("AppShell_Menu_Sensors", resourceCulture);
            }
        }
        
        public static string BackgroundNoiseParameterPage_Button_Close {
            get {
                return ResourceManager.GetString("BackgroundNoiseParameterPage_Button_Close", resourceCulture);
            }
        }
        
        public static string BackgroundNoiseParameterPage_Button_Save {
            get {
                return ResourceManager.GetString("BackgroundNoiseParameterPage_Button_Save", resourceCulture);
            }
        }
        
        public static string BackgroundNoiseParameterPage_Description_SetBackgroundNoise {
            get {
                return ResourceManager.GetString("BackgroundNoiseParameterPage_Description_SetBackgroundNoise", resourceCulture);
            }
        }
        
        public static string BackgroundNoiseParameterPage_ValueTitle_NewBackgroundNoise {
            get {
                return ResourceManager.GetString("BackgroundNoiseParameterPage_ValueTitle_NewBackgroundNoise", resourceCulture);
            }
        }
        
        public static string BackgroundNoiseParameterPage_ValueTitle_SaveBackgroundNoise {
            get {
                return ResourceManager.GetString("BackgroundNoiseParameterPage_ValueTitle_SaveBackgroundNoise", resourceCulture);
            }
        }
        
        public static string CancelDialog_Button_Cancel {
            get {
                return ResourceManager.GetString("CancelDialog_Button_Cancel", resourceCulture);
            }
        }
        
        public static string CancelDialog_Button_Valid {
            get {
                return ResourceManager.GetString("CancelDialog_Button_Valid", resourceCulture);
            }
        }
        
        public static string CancelDialog_Question_WantToCancelMeasure {
            get {
                return ResourceManager.GetString("CancelDialog_Question_WantToCancelMeasure", resourceCulture);
            }
        }
        
        public static string CancelDialog_Title_CancelMeasure {
            get {
                return ResourceManager.GetString("CancelDialog_Title_CancelMeasure", resourceCulture);
            }
        }
        
        public static string CancelMeasureDialog_Button_Validate {
            get {
                return ResourceManager.GetString("CancelMeasureDialog_Button_Validate", resourceCulture);
            }
        }
        
        public static string CancelMeasureDialog_Message_CancelMeasure {
            get {
                return ResourceManager.GetString("CancelMeasureDialog_Message_CancelMeasure", resourceCulture);
            }
        }
        
        public static string CancelMeasureDialog_Title_Cancel {
            get {
                return ResourceManager.GetString("CancelMeasureDialog_Title_Cancel", resourceCulture);
            }
        }
        
        public static string CosmicOnAirMeasureBadge_Title_CosmicOnAirMeasure {
            get {
                return ResourceManager.GetString("CosmicOnAirMeasureBadge_Title_CosmicOnAirMeasure", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_Button_AddTag {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Button_AddTag", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_Button_NoThunderstorm {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Button_NoThunderstorm", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_Button_ThunderstormCrossing {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Button_ThunderstormCrossing", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_DataTitle_SaveCumulativeDose {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_DataTitle_SaveCumulativeDose", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_Hint_ArrivalAirport {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Hint_ArrivalAirport", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_Hint_DepartureAirport {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Hint_DepartureAirport", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_Hint_FlyNumber {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Hint_FlyNumber", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_Info_Ground {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Info_Ground", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_Info_Plane {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Info_Plane", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_InfoTitle_Weather {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_InfoTitle_Weather", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_Snackbar_FlightInformationNeeded {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Snackbar_FlightInformationNeeded", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_Snackbar_MeasureNoTitle {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Snackbar_MeasureNoTitle", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_Tag_Arrival {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Tag_Arrival", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_Tag_Departure {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Tag_Departure", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_TitleData_Airport {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_TitleData_Airport", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPage_TitleData_MeasureEnvironment {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_TitleData_MeasureEnvironment", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPageDesktop_Hint_Latitude {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPageDesktop_Hint_Latitude", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPageDesktop_Hint_Longitude {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPageDesktop_Hint_Longitude", resourceCulture);
            }
        }
        
        public static string CosmicOnAirSummaryPageDesktop_TitleInfo_Localisation {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPageDesktop_TitleInfo_Localisation", resourceCulture);
            }
        }
        
        public static string EndMeasureDoseRateChart_LegendTitle_Altitude {
            get {
                return ResourceManager.GetString("EndMeasureDoseRateChart_LegendTitle_Altitude", resourceCulture);
            }
        }
        
        public static string EndMeasureDoseRateChart_LegendTitle_DoseRate {
            get {
                return ResourceManager.GetString("EndMeasureDoseRateChart_LegendTitle_DoseRate", resourceCulture);
            }
        }
        
        public static string error_2010 {
            get {
                return ResourceManager.GetString("error_2010", resourceCulture);
            }
        }
        
        public static string error_2011 {
            get {
                return ResourceManager.GetString("error_2011", resourceCulture);
            }
        }
        
        public static string error_2012 {
            get {
                return ResourceManager.GetString("error_2012", resourceCulture);
            }
        }
        
        public static string error_2013 {
            get {
                return ResourceManager.GetString("error_2013", resourceCulture);
            }
        }
        
        public static string error_4001 {
            get {
                return ResourceManager.GetString("error_4001", resourceCulture);
            }
        }
        
        public static string error_4010 {
            get {
                return ResourceManager.GetString("error_4010", resourceCulture);
            }
        }
        
        public static string error_4011 {
            get {
                return ResourceManager.GetString("error_4011", resourceCulture);
            }
        }
        
        public static string error_5001 {
            get {
                return ResourceManager.GetString("error_5001", resourceCulture);
            }
        }
        
        public static string error_5003 {
            get {
                return ResourceManager.GetString("error_5003", resourceCulture);
            }
        }
        
        public static string error_7001 {
            get {
                return ResourceManager.GetString("error_7001", resourceCulture);
            }
        }
        
        public static string ExportMeasure_OpenRadiationData_NoThunderstorm {
            get {
                return ResourceManager.GetString("ExportMeasure_OpenRadiationData_NoThunderstorm", resourceCulture);
            }
        }
        
        public static string ExportMeasure_OpenRadiationData_Thunderstorm {
            get {
                return ResourceManager.GetString("ExportMeasure_OpenRadiationData_Thunderstorm", resourceCulture);
            }
        }
        
        public static string ExportMeasureService_ExcelText_AtOneMeter {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_AtOneMeter", resourceCulture);
            }
        }
        
        public static string ExportMeasureService_ExcelText_City {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_City", resourceCulture);
            }
        }
        
        public static string ExportMeasureService_ExcelText_Country {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_Country", resourceCulture);
            }
        }
        
        public static string ExportMeasureService_ExcelText_Inside {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_Inside", resourceCulture);
            }
        }
        
        public static string ExportMeasureService_ExcelText_NoRain {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_NoRain", resourceCulture);
            }
        }
        
        public static string ExportMeasureService_ExcelText_OnTheGround {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_OnTheGround", resourceCulture);
            }
        }
        
        public static string ExportMeasureService_ExcelText_OnTheRoad {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_OnTheRoad", resourceCulture);
            }
        }
        
        public static string ExportMeasureService_ExcelText_Rain {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_Rain", resourceCulture);
            }
        }
        
        public static string FiniteMeasureSettingsCard_Information_MeasureEndIn {
            get {
                return ResourceManager.GetString("FiniteMeasureSettingsCard_Information_MeasureEndIn", resourceCulture);
            }
        }
        
        public static string GraphOpenRadiationCumulativeDose_Legend_Month {
            get {
                return ResourceManager.GetString("GraphOpenRadiationCumulativeDose_Legend_Month", resourceCulture);
            }
        }
        
        public static string GraphOpenRadiationCumulativeDose_Legende_FlightDose {
            get {
                return ResourceManager.GetString("GraphOpenRadiationCumulativeDose_Legende_FlightDose", resourceCulture);
            }
        }
        
        public static string GraphOpenRadiationCumulativeDose_Legende_GroundDose {
            get {
                return ResourceManager.GetString("GraphOpenRadiationCumulativeDose_Legende_GroundDose", resourceCulture);
            }
        }
        
        public static string GraphsInformationPage_Information_DatasInformations {
            get {
                return ResourceManager.GetString("GraphsInformationPage_Information_DatasInformations", resourceCulture);
            }
        }
        
        public static string GraphsInformationPage_Information_MoveInGraph {
            get {
                return ResourceManager.GetString("GraphsInformationPage_Information_MoveInGraph", resourceCulture);
            }
        }
        
        public static string GraphsInformationPage_Information_Unzoom {
            get {
                return ResourceManager.GetString("GraphsInformationPage_Information_Unzoom", resourceCulture);
            }
        }
        
        public static string GraphsInformationPage_Information_UsingGraphs {
            get {
                return ResourceManager.GetString("GraphsInformationPage_Information_UsingGraphs", resourceCulture);
            }
        }
        
        public static string GraphsInformationPage_Information_Zoom {
            get {
                return ResourceManager.GetString("GraphsInformationPage_Information_Zoom", resourceCulture);
            }
        }
        
        public static string GraphsInformationPage_InformationTitle_MoveInGraph {
            get {
                return ResourceManager.GetString("GraphsInformationPage_InformationTitle_MoveInGraph", resourceCulture);
            }
        }
        
        public static string GraphsInformationPage_InformationTitle_Unzoom {
            get {
                return ResourceManager.GetString("GraphsInformationPage_InformationTitle_Unzoom", resourceCulture);
            }
        }
        
        public static string GraphsInformationPage_InformationTitle_Zoom {
            get {
                return ResourceManager.GetString("GraphsInformationPage_InformationTitle_Zoom", resourceCulture);
            }
        }
        
        public static string GraphsInformationPage_PageTitle_GraphsInformations {
            get {
                return ResourceManager.GetString("GraphsInformationPage_PageTitle_GraphsInformations", resourceCulture);
            }
        }
        
        public static string GraphsInformationPageDesktop_Information_MoveInGraph {
            get {
                return ResourceManager.GetString("GraphsInformationPageDesktop_Information_MoveInGraph", resourceCulture);
            }
        }
        
        public static string GraphsInformationPageDesktop_Information_Unzoom {
            get {
                return ResourceManager.GetString("GraphsInformationPageDesktop_Information_Unzoom", resourceCulture);
            }
        }
        
        public static string GraphsInformationPageDesktop_Information_Zoom {
            get {
                return ResourceManager.GetString("GraphsInformationPageDesktop_Information_Zoom", resourceCulture);
            }
        }
        
        public static string GraphsPage_GraphTitle_CountRate {
            get {
                return ResourceManager.GetString("GraphsPage_GraphTitle_CountRate", resourceCulture);
            }
        }
        
        public static string GraphsPage_GraphTitle_DoseRate {
            get {
                return ResourceManager.GetString("GraphsPage_GraphTitle_DoseRate", resourceCulture);
            }
        }
        
        public static string GraphsPageDesktop_GraphTitle_CountRate {
            get {
                return ResourceManager.GetString("GraphsPageDesktop_GraphTitle_CountRate", resourceCulture);
            }
        }
        
        public static string GraphsPageDesktop_GraphTitle_DoseRate {
            get {
                return ResourceManager.GetString("GraphsPageDesktop_GraphTitle_DoseRate", resourceCulture);
            }
        }
        
        public static string GraphsPageDesktop_GraphTitle_IntegratedDose {
            get {
                return ResourceManager.GetString("GraphsPageDesktop_GraphTitle_IntegratedDose", resourceCulture);
            }
        }
        
        public static string GraphsPageDesktop_InformationMessage_NoDataOpenRadiationDoseRateGraph {
            get {
                return ResourceManager.GetString("GraphsPageDesktop_InformationMessage_NoDataOpenRadiationDoseRateGraph", resourceCulture);
            }
        }
        
        public static string GraphsPageDesktop_InformationText_NoDatasInGraphs {
            get {
                return ResourceManager.GetString("GraphsPageDesktop_InformationText_NoDatasInGraphs", resourceCulture);
            }
        }
        
        public static string GraphsPageDesktop_PageTitle_Graphs {
            get {
                return ResourceManager.GetString("GraphsPageDesktop_PageTitle_Graphs", resourceCulture);
            }
        }
        
        public static string InformationPopup_Button_Confirm {
            get {
                return ResourceManager.GetString("InformationPopup_Button_Confirm", resourceCulture);
            }
        }
        
        public static string InterventionPage_LabelTitle_UnsendIntervention {
            get {
                return ResourceManager.GetString("InterventionPage_LabelTitle_UnsendIntervention", resourceCulture);
            }
        }
        
        public static string InterventionPage_Title_IndividualDosimetry {
            get {
                return ResourceManager.GetString("InterventionPage_Title_IndividualDosimetry", resourceCulture);
            }
        }
        
        public static string InterventionPageView_InvalidSession {
            get {
                return ResourceManager.GetString("InterventionPageView_InvalidSession", resourceCulture);
            }
        }
        
        public static string LastSensorConnectedCard_Button_Choose {
            get {
                return ResourceManager.GetString("LastSensorConnectedCard_Button_Choose", resourceCulture);
            }
        }
        
        public static string ListOfSensorDesktop_EmptyViewTitle_NoSensorDetected {
            get {
                return ResourceManager.GetString("ListOfSensorDesktop_EmptyViewTitle_NoSensorDetected", resourceCulture);
            }
        }
        
        public static string MainPageDesktop_Menu_Graphs {
            get {
                return ResourceManager.GetString("MainPageDesktop_Menu_Graphs", resourceCulture);
            }
        }
        
        public static string MainPageDesktop_Menu_Map {
            get {
                return ResourceManager.GetString("MainPageDesktop_Menu_Map", resourceCulture);
            }
        }
        
        public static string MainPageDesktop_Menu_Measures {
            get {
                return ResourceManager.GetString("MainPageDesktop_Menu_Measures", resourceCulture);
            }
        }
        
        public static string MainPageDesktop_Menu_Parameters {
            get {
                return ResourceManager.GetString("MainPageDesktop_Menu_Parameters", resourceCulture);
            }
        }
        
        public static string MainPageDesktop_Menu_Sensor {
            get {
                return ResourceManager.GetString("MainPageDesktop_Menu_Sensor", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_AreasOfRegulation_ControlledArea {
            get {
                return ResourceManager.GetString("MeasureDetailPage_AreasOfRegulation_ControlledArea", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_AreasOfRegulation_GreenControlledArea {
            get {
                return ResourceManager.GetString("MeasureDetailPage_AreasOfRegulation_GreenControlledArea", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_AreasOfRegulation_OrangeControlledArea {
            get {
                return ResourceManager.GetString("MeasureDetailPage_AreasOfRegulation_OrangeControlledArea", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_AreasOfRegulation_RedControlledArea {
            get {
                return ResourceManager.GetString("MeasureDetailPage_AreasOfRegulation_RedControlledArea", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_AreasOfRegulation_UnrestrictedArea {
            get {
                return ResourceManager.GetString("MeasureDetailPage_AreasOfRegulation_UnrestrictedArea", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_AreasOfRegulation_YellowControlledArea {
            get {
                return ResourceManager.GetString("MeasureDetailPage_AreasOfRegulation_YellowControlledArea", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_Badge_MeasureSend {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Badge_MeasureSend", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_Button_Close {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Button_Close", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_Button_Delete {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Button_Delete", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_Button_MonthlyDose {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Button_MonthlyDose", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_Button_SendMeasure {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Button_SendMeasure", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_DataTitle_Comment {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DataTitle_Comment", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_DataTitle_CountRate {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DataTitle_CountRate", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_DataTitle_DoseRate {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DataTitle_DoseRate", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_DataTitle_MeasuredDose {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DataTitle_MeasuredDose", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_DataTitle_Picture {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DataTitle_Picture", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_DataTitle_Scan {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DataTitle_Scan", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_DialogButton_Cancel {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DialogButton_Cancel", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_DialogButton_Delete {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DialogButton_Delete", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_DialogInformation_DeleteThisMeasure {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DialogInformation_DeleteThisMeasure", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_DialogTitle_Delete {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DialogTitle_Delete", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_InformationTitle_Duration {
            get {
                return ResourceManager.GetString("MeasureDetailPage_InformationTitle_Duration", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_InformationTitle_MeasureDate {
            get {
                return ResourceManager.GetString("MeasureDetailPage_InformationTitle_MeasureDate", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_InformationTitle_Sensor {
            get {
                return ResourceManager.GetString("MeasureDetailPage_InformationTitle_Sensor", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_InformationTitle_StartHour {
            get {
                return ResourceManager.GetString("MeasureDetailPage_InformationTitle_StartHour", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_SnacbarError_MeasureNotSend {
            get {
                return ResourceManager.GetString("MeasureDetailPage_SnacbarError_MeasureNotSend", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_SnackbarError_NoInternet {
            get {
                return ResourceManager.GetString("MeasureDetailPage_SnackbarError_NoInternet", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_SnackbarError_ServerNotAnswer {
            get {
                return ResourceManager.GetString("MeasureDetailPage_SnackbarError_ServerNotAnswer", resourceCulture);
            }
        }
        
        public static string MeasureDetailPage_Title_RegulationRadioactiveAreas {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Title_RegulationRadioactiveAreas", resourceCulture);
            }
        }
        
        public static string MeasureDetailsPage_DesktopPageTitle_MeasureDetails {
            get {
                return ResourceManager.GetString("MeasureDetailsPage_DesktopPageTitle_MeasureDetails", resourceCulture);
            }
        }
        
        public static string MeasurePage_ActionButton_Export {
            get {
                return ResourceManager.GetString("MeasurePage_ActionButton_Export", resourceCulture);
            }
        }
        
        public static string MeasurePage_Button_Cancel {
            get {
                return ResourceManager.GetString("MeasurePage_Button_Cancel", resourceCulture);
            }
        }
        
        public static string MeasurePage_Button_Delete {
            get {
                return ResourceManager.GetString("MeasurePage_Button_Delete", resourceCulture);
            }
        }
        
        public static string MeasurePage_Button_GroundLevel {
            get {
                return ResourceManager.GetString("MeasurePage_Button_GroundLevel", resourceCulture);
            }
        }
        
        public static string MeasurePage_Button_OnPlane {
            get {
                return ResourceManager.GetString("MeasurePage_Button_OnPlane", resourceCulture);
            }
        }
        
        public static string MeasurePage_Button_Select {
            get {
                return ResourceManager.GetString("MeasurePage_Button_Select", resourceCulture);
            }
        }
        
        public static string MeasurePage_Button_SortList {
            get {
                return ResourceManager.GetString("MeasurePage_Button_SortList", resourceCulture);
            }
        }
        
        public static string MeasurePage_CheckboxText_SelectAll {
            get {
                return ResourceManager.GetString("MeasurePage_CheckboxText_SelectAll", resourceCulture);
            }
        }
        
        public static string MeasurePage_DialogButton_Cancel {
            get {
                return ResourceManager.GetString("MeasurePage_DialogButton_Cancel", resourceCulture);
            }
        }
        
        public static string MeasurePage_DialogButton_ManageMeasures {
            get {
                return ResourceManager.GetString("MeasurePage_DialogButton_ManageMeasures", resourceCulture);
            }
        }
        
        public static string MeasurePage_DialogDescription_NeedDeleteMeasures {
            get {
                return ResourceManager.GetString("MeasurePage_DialogDescription_NeedDeleteMeasures", resourceCulture);
            }
        }
        
        public static string MeasurePage_DialogTitle_Warning {
            get {
                return ResourceManager.GetString("MeasurePage_DialogTitle_Warning", resourceCulture);
            }
        }
        
        public static string MeasurePage_Export_Blue {
            get {
                return ResourceManager.GetString("MeasurePage_Export_Blue", resourceCulture);
            }
        }
        
        public static string MeasurePage_Export_Green {
            get {
                return ResourceManager.GetString("MeasurePage_Export_Green", resourceCulture);
            }
        }
        
        public static string MeasurePage_Export_Red {
            get {
                return ResourceManager.GetString("MeasurePage_Export_Red", resourceCulture);
            }
        }
        
        public static string MeasurePage_Export_White {
            get {
                return ResourceManager.GetString("MeasurePage_Export_White", resourceCulture);
            }
        }
        
        public static string MeasurePage_Export_Yellow {
            get {
                return ResourceManager.GetString("MeasurePage_Export_Yellow", resourceCulture);
            }
        }
        
        public static string MeasurePage_Information_HaveCarriedOut {
            get {
                return ResourceManager.GetString("MeasurePage_Information_HaveCarriedOut", resourceCulture);
            }
        }
        
        public static string MeasurePage_Information_OutOf50Measurement {
            get {
                return ResourceManager.GetString("MeasurePage_Information_OutOf50Measurement", resourceCulture);
            }
        }
        
        public static string MeasurePage_Information_Reached50Measures {
            get {
                return ResourceManager.GetString("MeasurePage_Information_Reached50Measures", resourceCulture);
            }
        }
        
        public static string MeasurePage_ListViewEmpty_NoMeasures {
            get {
                return ResourceManager.GetString("MeasurePage_ListViewEmpty_NoMeasures", resourceCulture);
            }
        }
        
        public static string MeasurePage_SearchBarPlaceholder_TitleCommentScan {
            get {
                return ResourceManager.GetString("MeasurePage_SearchBarPlaceholder_TitleCommentScan", resourceCulture);
            }
        }
        
        public static string MeasurePage_Snackbar_MeasureTooShort {
            get {
                return ResourceManager.GetString("MeasurePage_Snackbar_MeasureTooShort", resourceCulture);
            }
        }
        
        public static string MeasurePage_SnackbarInformation_MeasureSend {
            get {
                return ResourceManager.GetString("MeasurePage_SnackbarInformation_MeasureSend", resourceCulture);
            }
        }
        
        public static string MeasureSettingsPage_Button_Close {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_Button_Close", resourceCulture);
            }
        }
        
        public static string MeasureSettingsPage_Button_ResetSettings {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_Button_ResetSettings", resourceCulture);
            }
        }
        
        public static string MeasureSettingsPage_Button_Save {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_Button_Save", resourceCulture);
            }
        }
        
        public static string MeasureSettingsPage_CardTitle_FiniteMeasure {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_CardTitle_FiniteMeasure", resourceCulture);
            }
        }
        
        public static string MeasureSettingsPage_CardTitle_FreeTimeMeasure {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_CardTitle_FreeTimeMeasure", resourceCulture);
            }
        }
        
        public static string MeasureSettingsPage_CardTitle_InstantMeasure {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_CardTitle_InstantMeasure", resourceCulture);
            }
        }
        
        public static string MeasureSettingsPage_DesktopButton_Back {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_DesktopButton_Back", resourceCulture);
            }
        }
        
        public static string MeasureSettingsPage_DesktopPageTitle_MeasureParameters {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_DesktopPageTitle_MeasureParameters", resourceCulture);
            }
        }
        
        public static string MeasureSettingsPage_ErrorMessage_MinimumValue {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_ErrorMessage_MinimumValue", resourceCulture);
            }
        }
        
        public static string MeasureSettingsPage_Information_UpdateOrSaveCommentAtEndOfMeasure {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_Information_UpdateOrSaveCommentAtEndOfMeasure", resourceCulture);
            }
        }
        
        public static string MeasureSettingsPage_Title_Comment {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_Title_Comment", resourceCulture);
            }
        }
        
        public static string MeasureSettingsPage_Title_MeasureSettings {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_Title_MeasureSettings", resourceCulture);
            }
        }
        
        public static string MeasureSettingsPage_ValidationMessage_SettingsSaved {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_ValidationMessage_SettingsSaved", resourceCulture);
            }
        }
        
        public static string MeasuresPage_DesktopButton_Delete {
            get {
                return ResourceManager.GetString("MeasuresPage_DesktopButton_Delete", resourceCulture);
            }
        }
        
        public static string MeasuresPage_DesktopButton_Sort {
            get {
                return ResourceManager.GetString("MeasuresPage_DesktopButton_Sort", resourceCulture);
            }
        }
        
        public static string MeasuresPage_Title_RealTimeReading {
            get {
                return ResourceManager.GetString("MeasuresPage_Title_RealTimeReading", resourceCulture);
            }
        }
        
        public static string MeasuresPageDesktop_Button_SendToVallatraWeb {
            get {
                return ResourceManager.GetString("MeasuresPageDesktop_Button_SendToVallatraWeb", resourceCulture);
            }
        }
        
        public static string MeasuresPageDesktop_Toast_NoMeasureToSend {
            get {
                return ResourceManager.GetString("MeasuresPageDesktop_Toast_NoMeasureToSend", resourceCulture);
            }
        }
        
        public static string MeasuresPageDesktop_Toast_SendMeasureOver {
            get {
                return ResourceManager.GetString("MeasuresPageDesktop_Toast_SendMeasureOver", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Badge_DirectMeasure {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Badge_DirectMeasure", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Button_BarCode {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Button_BarCode", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Button_Cancel {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Button_Cancel", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Button_Nfc {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Button_Nfc", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Button_QrCode {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Button_QrCode", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Button_Save {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Button_Save", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_DataTitle_CountRate {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_DataTitle_CountRate", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_DataTitle_CumulativeDoseHour {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_DataTitle_CumulativeDoseHour", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_DataTitle_CumulativeDoseMonth {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_DataTitle_CumulativeDoseMonth", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_DataTitle_DoseRate {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_DataTitle_DoseRate", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_DesktopPageTitle_MeasureSummary {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_DesktopPageTitle_MeasureSummary", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Information_Optionnal {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Information_Optionnal", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_InformationTitle_Duration {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_Duration", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_InformationTitle_Environment {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_Environment", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_InformationTitle_MeasureDate {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_MeasureDate", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_InformationTitle_MinimalDuration {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_MinimalDuration", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_InformationTitle_NumberOfMeasures {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_NumberOfMeasures", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_InformationTitle_Sensor {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_Sensor", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_InformationTitle_StartHour {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_StartHour", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Result {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Result", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Title_Comment {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_Comment", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Title_MeasuredDose {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_MeasuredDose", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Title_MeasureTitle {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_MeasureTitle", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Title_MonthlyDose {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_MonthlyDose", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Title_Picture {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_Picture", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPage_Title_Scan {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_Scan", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea", resourceCulture);
            }
        }
        
        public static string MeasureSummaryPageDesktop_Title_RegulationRadioactiveAreas {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_Title_RegulationRadioactiveAreas", resourceCulture);
            }
        }
        
        public static string NfcMeasurePage_ScanInstruction {
            get {
                return ResourceManager.GetString("NfcMeasurePage_ScanInstruction", resourceCulture);
            }
        }
        
        public static string Notifications_NoSensorDetected {
            get {
                return ResourceManager.GetString("Notifications_NoSensorDetected", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParameterPageDesktop_InformationText_NoNeedToBeConnected {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParameterPageDesktop_InformationText_NoNeedToBeConnected", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParameterPageDesktop_PageTitle_OpenRadiationAccount {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParameterPageDesktop_PageTitle_OpenRadiationAccount", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParameterPageDesktop_ParameterTitle_AutomaticSend {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParameterPageDesktop_ParameterTitle_AutomaticSend", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParametersPage_Button_Cancel {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_Button_Cancel", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParametersPage_Button_Connect {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_Button_Connect", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParametersPage_Button_Disconnect {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_Button_Disconnect", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParametersPage_EntryHint_Password {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_EntryHint_Password", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParametersPage_EntryHint_Usename {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_EntryHint_Usename", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParametersPage_HelpText_ForgotPassword {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_HelpText_ForgotPassword", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParametersPage_InformationText_ConnectToAccount {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_InformationText_ConnectToAccount", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParametersPage_InformationText_NoNeedToBeConnected {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_InformationText_NoNeedToBeConnected", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParametersPage_InformationText_YouAreConnected {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_InformationText_YouAreConnected", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParametersPage_PageTitle_OpenRadiationAccount {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_PageTitle_OpenRadiationAccount", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParametersPage_SnackBarError_EnableToCommunicate {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_SnackBarError_EnableToCommunicate", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParametersPage_SnackbarError_EnterLoginDetails {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_SnackbarError_EnterLoginDetails", resourceCulture);
            }
        }
        
        public static string OpenRadiationAccountParametersPage_Text_ActivateOpenRadiationMeasurement {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_Text_ActivateOpenRadiationMeasurement", resourceCulture);
            }
        }
        
        public static string OpenRadiationDatasJson_SnackbarInfo_CommentNotSend {
            get {
                return ResourceManager.GetString("OpenRadiationDatasJson_SnackbarInfo_CommentNotSend", resourceCulture);
            }
        }
        
        public static string OpenRadiationDetailPage_DataTitle_DoseRateEvolution {
            get {
                return ResourceManager.GetString("OpenRadiationDetailPage_DataTitle_DoseRateEvolution", resourceCulture);
            }
        }
        
        public static string OpenRadiationDetailPage_SnackbarInfo_MeasuresSent {
            get {
                return ResourceManager.GetString("OpenRadiationDetailPage_SnackbarInfo_MeasuresSent", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureBadge_Title_MeasureOpenRadiation {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureBadge_Title_MeasureOpenRadiation", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureDetailPage_Button_Close {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_Button_Close", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureDetailPage_Button_Delete {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_Button_Delete", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureDetailPage_DataTitle_Arrival {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_DataTitle_Arrival", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureDetailPage_DataTitle_Departure {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_DataTitle_Departure", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureDetailPage_DataTitle_FlightNumber {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_DataTitle_FlightNumber", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureDetailPage_DataTitle_Weather {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_DataTitle_Weather", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureDetailPage_Frame_NoThunderstorm {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_Frame_NoThunderstorm", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureDetailPage_Frame_Thunderstorm {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_Frame_Thunderstorm", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureDetailPage_Info_Ground {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_Info_Ground", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureDetailPage_Info_Plane {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_Info_Plane", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureRunning_Alert_Background {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Alert_Background", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureRunning_DataTitle_Duration {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_DataTitle_Duration", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureRunning_Info_AverageCountRate {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_AverageCountRate", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureRunning_Info_AverageDoseRate {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_AverageDoseRate", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureRunning_Info_CountRate {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_CountRate", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureRunning_Info_CumulativeDose {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_CumulativeDose", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureRunning_Info_DoseRate {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_DoseRate", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureRunning_Info_FirstMeasure {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_FirstMeasure", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureRunning_Info_MaxDuration {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_MaxDuration", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureRunning_Info_MeasureAutoOf {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_MeasureAutoOf", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureRunning_Info_MeasuresMade {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_MeasuresMade", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureRunning_Info_Progression {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_Progression", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureRunning_Unity_Counts {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Unity_Counts", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureSettingsCard_LabelInfo_MeasureDurationMax {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureSettingsCard_LabelInfo_MeasureDurationMax", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureSettingsCard_LabelInfo_MeasureEndAfter {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureSettingsCard_LabelInfo_MeasureEndAfter", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureSettingsCard_LabelUnity_Count {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureSettingsCard_LabelUnity_Count", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureSettingsCard_LabelUnity_Hours {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureSettingsCard_LabelUnity_Hours", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureSettingsCard_LabelUnity_Minutes {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureSettingsCard_LabelUnity_Minutes", resourceCulture);
            }
        }
        
        public static string OpenRadiationMeasureSettingsCardDesktop_CheckboxText_NoTimeLimit {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureSettingsCardDesktop_CheckboxText_NoTimeLimit", resourceCulture);
            }
        }
        
        public static string OpenRadiationService_SnackbarError_ImpossibleToSend {
            get {
                return ResourceManager.GetString("OpenRadiationService_SnackbarError_ImpossibleToSend", resourceCulture);
            }
        }
        
        public static string OpenRadiationService_SnackbarInfo_MeasureSend {
            get {
                return ResourceManager.GetString("OpenRadiationService_SnackbarInfo_MeasureSend", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_AreaTitle_SaveCumulativeDose {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_AreaTitle_SaveCumulativeDose", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_Button_AtOneMeter {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_AtOneMeter", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_Button_City {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_City", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_Button_Country {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_Country", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_Button_Inside {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_Inside", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_Button_NoRain {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_NoRain", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_Button_OnGround {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_OnGround", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_Button_OnTheRoad {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_OnTheRoad", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_Button_Rain {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_Rain", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_CheckboxTitle_Flight {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_CheckboxTitle_Flight", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_CheckboxTitle_Ground {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_CheckboxTitle_Ground", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_CheckboxTitle_NotSave {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_CheckboxTitle_NotSave", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_DataTitle_SaveCumulativeDose {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_DataTitle_SaveCumulativeDose", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_InfoTitle_MeasureEnvironment {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_InfoTitle_MeasureEnvironment", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_InfoTitle_SensorPosition {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_InfoTitle_SensorPosition", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_InfoTitle_Weather {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_InfoTitle_Weather", resourceCulture);
            }
        }
        
        public static string OpenRadiationSummaryPage_SnackbarInfo_MeasuresSent {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_SnackbarInfo_MeasuresSent", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPage_Button_PairingToVallatraWeb {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPage_Button_PairingToVallatraWeb", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPage_DataTitle_ActivateInterventionMode {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPage_DataTitle_ActivateInterventionMode", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageDesktop_InstructionPairing_GetQrContent {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageDesktop_InstructionPairing_GetQrContent", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_ActivatePersonalDosimeter {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ActivatePersonalDosimeter", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_ActivateRadiameterSendDatas {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ActivateRadiameterSendDatas", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_AppairedToVallatraWeb {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_AppairedToVallatraWeb", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_Connection {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_Connection", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_ConsigneServer {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ConsigneServer", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_Disconnection {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_Disconnection", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_ForgetPassword {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ForgetPassword", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_Identifiant {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_Identifiant", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_InaccessServer {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_InaccessServer", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_IncorrectPwd {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_IncorrectPwd", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_ListOfServer {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ListOfServer", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_NotInternet {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_NotInternet", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_Password {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_Password", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_ServerAddress {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ServerAddress", resourceCulture);
            }
        }
        
        public static string PairingToVallatraWebParametersPageView_UserEnabled {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_UserEnabled", resourceCulture);
            }
        }
        
        public static string ParametersPage_ButtonTitle_BackgroundNoise {
            get {
                return ResourceManager.GetString("ParametersPage_ButtonTitle_BackgroundNoise", resourceCulture);
            }
        }
        
        public static string ParametersPage_PairingVallatraWeb_AppairingTitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_AppairingTitle", resourceCulture);
            }
        }
        
        public static string ParametersPage_PairingVallatraWeb_AppairTitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_AppairTitle", resourceCulture);
            }
        }
        
        public static string ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_Empty {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_Empty", resourceCulture);
            }
        }
        
        public static string ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_FormatInvalid {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_FormatInvalid", resourceCulture);
            }
        }
        
        public static string ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_Invalid {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_Invalid", resourceCulture);
            }
        }
        
        public static string ParametersPage_PairingVallatraWeb_ErrorServerSubtitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_ErrorServerSubtitle", resourceCulture);
            }
        }
        
        public static string ParametersPage_PairingVallatraWeb_ErrorTitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_ErrorTitle", resourceCulture);
            }
        }
        
        public static string ParametersPage_PairingVallatraWeb_NotAppairSubtitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_NotAppairSubtitle", resourceCulture);
            }
        }
        
        public static string ParametersPage_PairingVallatraWeb_NotAppairTitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_NotAppairTitle", resourceCulture);
            }
        }
        
        public static string ParametersPage_PairingVallatraWeb_Personalized {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_Personalized", resourceCulture);
            }
        }
        
        public static string ParametersPage_PairingVallatraWeb_SharedDatasNo {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_SharedDatasNo", resourceCulture);
            }
        }
        
        public static string ParametersPage_PairingVallatraWeb_SharedDatasSubtitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_SharedDatasSubtitle", resourceCulture);
            }
        }
        
        public static string ParametersPage_PairingVallatraWeb_SharedDatasYes {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_SharedDatasYes", resourceCulture);
            }
        }
        
        public static string ParametersPage_ResetTitle {
            get {
                return ResourceManager.GetString("ParametersPage_ResetTitle", resourceCulture);
            }
        }
        
        public static string ParametersPage_VallatraWebTitle {
            get {
                return ResourceManager.GetString("ParametersPage_VallatraWebTitle", resourceCulture);
            }
        }
        
        public static string ParametersPage_SharedDatasTitle {
            get {
                return ResourceManager.GetString("ParametersPage_SharedDatasTitle", resourceCulture);
            }
        }
        
        public static string ParametersPage_Title {
            get {
                return ResourceManager.GetString("ParametersPage_Title", resourceCulture);
            }
        }
        
        public static string ParametersPage_UnityDoseRateTitle {
            get {
                return ResourceManager.GetString("ParametersPage_UnityDoseRateTitle", resourceCulture);
            }
        }
        
        public static string ParametersPageDesktop_Button_OpenRadiationAccount {
            get {
                return ResourceManager.GetString("ParametersPageDesktop_Button_OpenRadiationAccount", resourceCulture);
            }
        }
        
        public static string ParametersPageDesktop_IsNotAQrCode {
            get {
                return ResourceManager.GetString("ParametersPageDesktop_IsNotAQrCode", resourceCulture);
            }
        }
        
        public static string RealTimeCountRateDataGraphDesktop_Legend_DoseRate {
            get {
                return ResourceManager.GetString("RealTimeCountRateDataGraphDesktop_Legend_DoseRate", resourceCulture);
            }
        }
        
        public static string RealTimeDatas_Button_CountRate {
            get {
                return ResourceManager.GetString("RealTimeDatas_Button_CountRate", resourceCulture);
            }
        }
        
        public static string RealTimeDatas_Button_DoseRate {
            get {
                return ResourceManager.GetString("RealTimeDatas_Button_DoseRate", resourceCulture);
            }
        }
        
        public static string RealTimeDatas_Title_RealTimeReading {
            get {
                return ResourceManager.GetString("RealTimeDatas_Title_RealTimeReading", resourceCulture);
            }
        }
        
        public static string RealTimeDatasDesktop_Title_OnRunningMeasure {
            get {
                return ResourceManager.GetString("RealTimeDatasDesktop_Title_OnRunningMeasure", resourceCulture);
            }
        }
        
        public static string RealTimeDoseRateDataGraphDesktop_Legend_DoseRate {
            get {
                return ResourceManager.GetString("RealTimeDoseRateDataGraphDesktop_Legend_DoseRate", resourceCulture);
            }
        }
        
        public static string ResetDialog_Button_Cancel {
            get {
                return ResourceManager.GetString("ResetDialog_Button_Cancel", resourceCulture);
            }
        }
        
        public static string ResetDialog_Button_Reset {
            get {
                return ResourceManager.GetString("ResetDialog_Button_Reset", resourceCulture);
            }
        }
        
        public static string ResetDialog_InformativeText_WantToResetAll {
            get {
                return ResourceManager.GetString("ResetDialog_InformativeText_WantToResetAll", resourceCulture);
            }
        }
        
        public static string ResetDialog_Title_ResetAll {
            get {
                return ResourceManager.GetString("ResetDialog_Title_ResetAll", resourceCulture);
            }
        }
        
        public static string ResetParametersPage_Button_Close {
            get {
                return ResourceManager.GetString("ResetParametersPage_Button_Close", resourceCulture);
            }
        }
        
        public static string ResetParametersPage_Button_Reset {
            get {
                return ResourceManager.GetString("ResetParametersPage_Button_Reset", resourceCulture);
            }
        }
        
        public static string ResetParametersPage_Button_ResetAll {
            get {
                return ResourceManager.GetString("ResetParametersPage_Button_ResetAll", resourceCulture);
            }
        }
        
        public static string ResetParametersPage_InformatifText_ResetAllSettings {
            get {
                return ResourceManager.GetString("ResetParametersPage_InformatifText_ResetAllSettings", resourceCulture);
            }
        }
        
        public static string ResetParametersPage_InformatifText_SelectSettingsToReset {
            get {
                return ResourceManager.GetString("ResetParametersPage_InformatifText_SelectSettingsToReset", resourceCulture);
            }
        }
        
        public static string ResetParametersPage_SettingsTitle_ResetGraphs {
            get {
                return ResourceManager.GetString("ResetParametersPage_SettingsTitle_ResetGraphs", resourceCulture);
            }
        }
        
        public static string ResetParametersPage_SettingsTitle_ResetLastSensorConnected {
            get {
                return ResourceManager.GetString("ResetParametersPage_SettingsTitle_ResetLastSensorConnected", resourceCulture);
            }
        }
        
        public static string ResetParametersPage_SettingsTitle_ResetMeasureList {
            get {
                return ResourceManager.GetString("ResetParametersPage_SettingsTitle_ResetMeasureList", resourceCulture);
            }
        }
        
        public static string ResetParametersPage_SettingsTitle_ResetMeasureSettings {
            get {
                return ResourceManager.GetString("ResetParametersPage_SettingsTitle_ResetMeasureSettings", resourceCulture);
            }
        }
        
        public static string ResetParametersPage_SettingsTitle_ResetOpenRadiationSettings {
            get {
                return ResourceManager.GetString("ResetParametersPage_SettingsTitle_ResetOpenRadiationSettings", resourceCulture);
            }
        }
        
        public static string ResetParametersPage_SettingsTitle_ResetVallatraWebSettings {
            get {
                return ResourceManager.GetString("ResetParametersPage_SettingsTitle_ResetVallatraWebSettings", resourceCulture);
            }
        }
        
        public static string ResetParametersPage_ValidationText_DatasReset {
            get {
                return ResourceManager.GetString("ResetParametersPage_ValidationText_DatasReset", resourceCulture);
            }
        }
        
        public static string ResetParametersPageDesktop_Button_Back {
            get {
                return ResourceManager.GetString("ResetParametersPageDesktop_Button_Back", resourceCulture);
            }
        }
        
        public static string VeldeLiaMeasureRunningArea_DataTitle_CumulativeDose {
            get {
                return ResourceManager.GetString("VeldeLiaMeasureRunningArea_DataTitle_CumulativeDose", resourceCulture);
            }
        }
        
        public static string VeldeLiaMeasureSummaryPage_SnackbarError_NeedCameraAuthorization {
            get {
                return ResourceManager.GetString("VeldeLiaMeasureSummaryPage_SnackbarError_NeedCameraAuthorization", resourceCulture);
            }
        }
        
        public static string VeldeLiaMeasureSummaryPage_SnackbarError_NeedFilesAuthorization {
            get {
                return ResourceManager.GetString("VeldeLiaMeasureSummaryPage_SnackbarError_NeedFilesAuthorization", resourceCulture);
            }
        }
        
        public static string VeldeLiaSummaryPage_Snackbar_MeasureNoTitle {
            get {
                return ResourceManager.GetString("VeldeLiaSummaryPage_Snackbar_MeasureNoTitle", resourceCulture);
            }
        }
        
        public static string RunningInterventionArea_Title_InterventionInProgress {
            get {
                return ResourceManager.GetString("RunningInterventionArea_Title_InterventionInProgress", resourceCulture);
            }
        }
        
        public static string RunningInterventionArea_TitleDatas_CumulativeDose {
            get {
                return ResourceManager.GetString("RunningInterventionArea_TitleDatas_CumulativeDose", resourceCulture);
            }
        }
        
        public static string RunningInterventionArea_TitleDatas_Duration {
            get {
                return ResourceManager.GetString("RunningInterventionArea_TitleDatas_Duration", resourceCulture);
            }
        }
        
        public static string RunningInterventionArea_TitleDatas_Operator {
            get {
                return ResourceManager.GetString("RunningInterventionArea_TitleDatas_Operator", resourceCulture);
            }
        }
        
        public static string RunningInterventionArea_TitleDatas_RealTimeDoseRate {
            get {
                return ResourceManager.GetString("RunningInterventionArea_TitleDatas_RealTimeDoseRate", resourceCulture);
            }
        }
        
        public static string RunningInterventionArea_TitleDatas_Sensor {
            get {
                return ResourceManager.GetString("RunningInterventionArea_TitleDatas_Sensor", resourceCulture);
            }
        }
        
        public static string SensorConnexionDialog_Button_Cancel {
            get {
                return ResourceManager.GetString("SensorConnexionDialog_Button_Cancel", resourceCulture);
            }
        }
        
        public static string SensorConnexionDialog_Button_Connexion {
            get {
                return ResourceManager.GetString("SensorConnexionDialog_Button_Connexion", resourceCulture);
            }
        }
        
        public static string SensorConnexionDialog_Description_ConnectTo {
            get {
                return ResourceManager.GetString("SensorConnexionDialog_Description_ConnectTo", resourceCulture);
            }
        }
        
        public static string SensorConnexionDialog_SensorInformation_InBluetooth {
            get {
                return ResourceManager.GetString("SensorConnexionDialog_SensorInformation_InBluetooth", resourceCulture);
            }
        }
        
        public static string SensorConnexionDialog_SensorInformation_InUsb {
            get {
                return ResourceManager.GetString("SensorConnexionDialog_SensorInformation_InUsb", resourceCulture);
            }
        }
        
        public static string SensorConnexionDialog_Title_Connexion {
            get {
                return ResourceManager.GetString("SensorConnexionDialog_Title_Connexion", resourceCulture);
            }
        }
        
        public static string SensorPage_ActionButton_Disconnect {
            get {
                return ResourceManager.GetString("SensorPage_ActionButton_Disconnect", resourceCulture);
            }
        }
        
        public static string SensorPage_DesktopButton_Disconnect {
            get {
                return ResourceManager.GetString("SensorPage_DesktopButton_Disconnect", resourceCulture);
            }
        }
        
        public static string SensorPage_DesktopInfoTitle_CalibrationDate {
            get {
                return ResourceManager.GetString("SensorPage_DesktopInfoTitle_CalibrationDate", resourceCulture);
            }
        }
        
        public static string SensorPage_DialogButton_Accept {
            get {
                return ResourceManager.GetString("SensorPage_DialogButton_Accept", resourceCulture);
            }
        }
        
        public static string SensorPage_DialogButton_Deny {
            get {
                return ResourceManager.GetString("SensorPage_DialogButton_Deny", resourceCulture);
            }
        }
        
        public static string SensorPage_DialogTexte_CollectBacgroundDatas {
            get {
                return ResourceManager.GetString("SensorPage_DialogTexte_CollectBacgroundDatas", resourceCulture);
            }
        }
        
        public static string SensorPage_DialogTitle_Permissions {
            get {
                return ResourceManager.GetString("SensorPage_DialogTitle_Permissions", resourceCulture);
            }
        }
        
        public static string SensorPage_FavoriteSensorState_SensorAvailable {
            get {
                return ResourceManager.GetString("SensorPage_FavoriteSensorState_SensorAvailable", resourceCulture);
            }
        }
        
        public static string SensorPage_FavoriteSensorState_SensorUnavailable {
            get {
                return ResourceManager.GetString("SensorPage_FavoriteSensorState_SensorUnavailable", resourceCulture);
            }
        }
        
        public static string SensorPage_FavoriteSensorTitle_LastConnected {
            get {
                return ResourceManager.GetString("SensorPage_FavoriteSensorTitle_LastConnected", resourceCulture);
            }
        }
        
        public static string SensorPage_LastSensorConnectedCard_ConnectToSensor {
            get {
                return ResourceManager.GetString("SensorPage_LastSensorConnectedCard_ConnectToSensor", resourceCulture);
            }
        }
        
        public static string SensorPage_SnackBar_NoSensorDetected {
            get {
                return ResourceManager.GetString("SensorPage_SnackBar_NoSensorDetected", resourceCulture);
            }
        }
        
        public static string SensorPage_Title_Search {
            get {
                return ResourceManager.GetString("SensorPage_Title_Search", resourceCulture);
            }
        }
        
        public static string SensorPageDesktop_Toast_NoDataVerifyMode {
            get {
                return ResourceManager.GetString("SensorPageDesktop_Toast_NoDataVerifyMode", resourceCulture);
            }
        }
        
        public static string SensorPageView_InformativeText_AvailableOnVallatraWeb {
            get {
                return ResourceManager.GetString("SensorPageView_InformativeText_AvailableOnVallatraWeb", resourceCulture);
            }
        }
        
        public static string SensorPageView_InformativeText_UnavailableOnVallatraWeb {
            get {
                return ResourceManager.GetString("SensorPageView_InformativeText_UnavailableOnVallatraWeb", resourceCulture);
            }
        }
        
        public static string SensorsPage_ConnexionError_Message {
            get {
                return ResourceManager.GetString("SensorsPage_ConnexionError_Message", resourceCulture);
            }
        }
        
        public static string SensorsPage_Marketing_Discover_Button {
            get {
                return ResourceManager.GetString("SensorsPage_Marketing_Discover_Button", resourceCulture);
            }
        }
        
        public static string SensorsPage_Marketing_Products_Text {
            get {
                return ResourceManager.GetString("SensorsPage_Marketing_Products_Text", resourceCulture);
            }
        }
        
        public static string SensorsPage_Marketing_Products_Title {
            get {
                return ResourceManager.GetString("SensorsPage_Marketing_Products_Title", resourceCulture);
            }
        }
        
        public static string SensorsPage_NeedBluetoothActivation {
            get {
                return ResourceManager.GetString("SensorsPage_NeedBluetoothActivation", resourceCulture);
            }
        }
        
        public static string SensorsPage_NeedBluetoothAuthorization {
            get {
                return ResourceManager.GetString("SensorsPage_NeedBluetoothAuthorization", resourceCulture);
            }
        }
        
        public static string SensorsPage_NeedBluetoothAuthorizationAndActivation {
            get {
                return ResourceManager.GetString("SensorsPage_NeedBluetoothAuthorizationAndActivation", resourceCulture);
            }
        }
        
        public static string SensorsPage_NeedLocalicationAndProximityAuthorization {
            get {
                return ResourceManager.GetString("SensorsPage_NeedLocalicationAndProximityAuthorization", resourceCulture);
            }
        }
        
        public static string SensorsPage_NeedNearbyDevicesAuthorization {
            get {
                return ResourceManager.GetString("SensorsPage_NeedNearbyDevicesAuthorization", resourceCulture);
            }
        }
        
        public static string SensorsPage_Search_Sensors {
            get {
                return ResourceManager.GetString("SensorsPage_Search_Sensors", resourceCulture);
            }
        }
        
        public static string SensorsPage_Title_CalibrationDate {
            get {
                return ResourceManager.GetString("SensorsPage_Title_CalibrationDate", resourceCulture);
            }
        }
        
        public static string SharedDatasParametersPage_No {
            get {
                return ResourceManager.GetString("SharedDatasParametersPage_No", resourceCulture);
            }
        }
        
        public static string SharedDatasParametersPage_Subtitle {
            get {
                return ResourceManager.GetString("SharedDatasParametersPage_Subtitle", resourceCulture);
            }
        }
        
        public static string SharedDatasParametersPage_Yes {
            get {
                return ResourceManager.GetString("SharedDatasParametersPage_Yes", resourceCulture);
            }
        }
        
        public static string StartInterventionArea_Title_StartIntervention {
            get {
                return ResourceManager.GetString("StartInterventionArea_Title_StartIntervention", resourceCulture);
            }
        }
        
        public static string StartMeasureArea_Title_NewMeasure {
            get {
                return ResourceManager.GetString("StartMeasureArea_Title_NewMeasure", resourceCulture);
            }
        }
        
        public static string StartMeasureArea_Title_NewMeasureOnGround {
            get {
                return ResourceManager.GetString("StartMeasureArea_Title_NewMeasureOnGround", resourceCulture);
            }
        }
        
        public static string StartMeasureArea_Title_NewMeasureOnPlane {
            get {
                return ResourceManager.GetString("StartMeasureArea_Title_NewMeasureOnPlane", resourceCulture);
            }
        }
        
        public static string StopInterventionDialog_Button_Cancel {
            get {
                return ResourceManager.GetString("StopInterventionDialog_Button_Cancel", resourceCulture);
            }
        }
        
        public static string StopInterventionDialog_Button_Validate {
            get {
                return ResourceManager.GetString("StopInterventionDialog_Button_Validate", resourceCulture);
            }
        }
        
        public static string StopInterventionDialog_Question_StopIntervention {
            get {
                return ResourceManager.GetString("StopInterventionDialog_Question_StopIntervention", resourceCulture);
            }
        }
        
        public static string SummaryInterventionPage_Button_Cancel {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_Button_Cancel", resourceCulture);
            }
        }
        
        public static string SummaryInterventionPage_Button_Validate {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_Button_Validate", resourceCulture);
            }
        }
        
        public static string SummaryInterventionPage_ResponseOkVallatraWeb {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_ResponseOkVallatraWeb", resourceCulture);
            }
        }
        
        public static string SummaryInterventionPage_Title_EndIntervention {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_Title_EndIntervention", resourceCulture);
            }
        }
        
        public static string SummaryInterventionPage_TitleData_Comment {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_Comment", resourceCulture);
            }
        }
        
        public static string SummaryInterventionPage_TitleData_CumulativeDose {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_CumulativeDose", resourceCulture);
            }
        }
        
        public static string SummaryInterventionPage_TitleData_Duration {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_Duration", resourceCulture);
            }
        }
        
        public static string SummaryInterventionPage_TitleData_EndTime {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_EndTime", resourceCulture);
            }
        }
        
        public static string SummaryInterventionPage_TitleData_InterventionDate {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_InterventionDate", resourceCulture);
            }
        }
        
        public static string SummaryInterventionPage_TitleData_optionnal {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_optionnal", resourceCulture);
            }
        }
        
        public static string SummaryInterventionPage_TitleData_StartHour {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_StartHour", resourceCulture);
            }
        }
    }
}

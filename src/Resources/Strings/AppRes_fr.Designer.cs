namespace VeldeLia.Resources.Strings {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class AppRes_fr {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppRes_fr() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VeldeLia.Resources.Strings.AppRes.fr", typeof(AppRes_fr).Assembly);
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
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les coordonnées GPS que vous avez saisies sont celles du centre de la Terre.
        ///
        ///Ce n&apos;est pas possible de toute facon.
        ///    ///    /// Ignorez ce message
        ///    ///    /// Retournez saisir les coordonnées.
        /// </summary>
        public static string AlerteLatitudeLongitudeDialogDesktop_Message_WarningLatitudeAndLongitude0 {
            get {
                return ResourceManager.GetString("AlerteLatitudeLongitudeDialogDesktop_Message_WarningLatitudeAndLongitude0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Alerte latitude longitude.
        /// </summary>
        public static string AlerteLatitudeLongitudeDialogDesktop_Title_LatitudeLongitude {
            get {
                return ResourceManager.GetString("AlerteLatitudeLongitudeDialogDesktop_Title_LatitudeLongitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Graphes.
        /// </summary>
        public static string AppShell_Menu_Graphs {
            get {
                return ResourceManager.GetString("AppShell_Menu_Graphs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Carte.
        /// </summary>
        public static string AppShell_Menu_Map {
            get {
                return ResourceManager.GetString("AppShell_Menu_Map", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesures.
        /// </summary>
        public static string AppShell_Menu_Measures {
            get {
                return ResourceManager.GetString("AppShell_Menu_Measures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres.
        /// </summary>
        public static string AppShell_Menu_Parameters {
            get {
                return ResourceManager.GetString("AppShell_Menu_Parameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Capteurs.
        /// </summary>
        public static string AppShell_Menu_Sensors {
            get {
                return ResourceManager.GetString("AppShell_Menu_Sensors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer.
        /// </summary>
        public static string BackgroundNoiseParameterPage_Button_Close {
            get {
                return ResourceManager.GetString("BackgroundNoiseParameterPage_Button_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarder.
        /// </summary>
        public static string BackgroundNoiseParameterPage_Button_Save {
            get {
                return ResourceManager.GetString("BackgroundNoiseParameterPage_Button_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prendre une nouvelle mesure du fond naturel avant votre prochain déplacement.
        /// </summary>
        public static string BackgroundNoiseParameterPage_Description_SetBackgroundNoise {
            get {
                return ResourceManager.GetString("BackgroundNoiseParameterPage_Description_SetBackgroundNoise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouveau fond naturel.
        /// </summary>
        public static string BackgroundNoiseParameterPage_ValueTitle_NewBackgroundNoise {
            get {
                return ResourceManager.GetString("BackgroundNoiseParameterPage_ValueTitle_NewBackgroundNoise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fond naturel.
        /// </summary>
        public static string BackgroundNoiseParameterPage_ValueTitle_SaveBackgroundNoise {
            get {
                return ResourceManager.GetString("BackgroundNoiseParameterPage_ValueTitle_SaveBackgroundNoise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non.
        /// </summary>
        public static string CancelDialog_Button_Cancel {
            get {
                return ResourceManager.GetString("CancelDialog_Button_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui.
        /// </summary>
        public static string CancelDialog_Button_Valid {
            get {
                return ResourceManager.GetString("CancelDialog_Button_Valid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez vous annuler la mesure en cours ?.
        /// </summary>
        public static string CancelDialog_Question_WantToCancelMeasure {
            get {
                return ResourceManager.GetString("CancelDialog_Question_WantToCancelMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler la mesure.
        /// </summary>
        public static string CancelDialog_Title_CancelMeasure {
            get {
                return ResourceManager.GetString("CancelDialog_Title_CancelMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmer.
        /// </summary>
        public static string CancelMeasureDialog_Button_Validate {
            get {
                return ResourceManager.GetString("CancelMeasureDialog_Button_Validate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez vous annuler cette mesure ?.
        /// </summary>
        public static string CancelMeasureDialog_Message_CancelMeasure {
            get {
                return ResourceManager.GetString("CancelMeasureDialog_Message_CancelMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler la mesure .
        /// </summary>
        public static string CancelMeasureDialog_Title_Cancel {
            get {
                return ResourceManager.GetString("CancelMeasureDialog_Title_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesure CosmicOnAir.
        /// </summary>
        public static string CosmicOnAirMeasureBadge_Title_CosmicOnAirMeasure {
            get {
                return ResourceManager.GetString("CosmicOnAirMeasureBadge_Title_CosmicOnAirMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter une étiquette.
        /// </summary>
        public static string CosmicOnAirSummaryPage_Button_AddTag {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Button_AddTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas d&apos;orage.
        /// </summary>
        public static string CosmicOnAirSummaryPage_Button_NoThunderstorm {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Button_NoThunderstorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Traversée d&apos;orage.
        /// </summary>
        public static string CosmicOnAirSummaryPage_Button_ThunderstormCrossing {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Button_ThunderstormCrossing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde dose cumulée sur 1 mois automatique à partir des 13 dernières mesures.
        /// </summary>
        public static string CosmicOnAirSummaryPage_DataTitle_SaveCumulativeDose {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_DataTitle_SaveCumulativeDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aéroport d&apos;arrivée.
        /// </summary>
        public static string CosmicOnAirSummaryPage_Hint_ArrivalAirport {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Hint_ArrivalAirport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aéroport de départ.
        /// </summary>
        public static string CosmicOnAirSummaryPage_Hint_DepartureAirport {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Hint_DepartureAirport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro de vol.
        /// </summary>
        public static string CosmicOnAirSummaryPage_Hint_FlyNumber {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Hint_FlyNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Au sol.
        /// </summary>
        public static string CosmicOnAirSummaryPage_Info_Ground {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Info_Ground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dans l&apos;avion.
        /// </summary>
        public static string CosmicOnAirSummaryPage_Info_Plane {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Info_Plane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Météo.
        /// </summary>
        public static string CosmicOnAirSummaryPage_InfoTitle_Weather {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_InfoTitle_Weather", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour vous permettre d&apos;envoyer votre dose cumulée mensuelle automatiquement, un numéro de vol est nécessaire.
        /// </summary>
        public static string CosmicOnAirSummaryPage_Snackbar_FlightInformationNeeded {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Snackbar_FlightInformationNeeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le titre de votre mesure n’a pas été renseigné, l’envoi à OpenRadiation ne sera pas possible.
        /// </summary>
        public static string CosmicOnAirSummaryPage_Snackbar_MeasureNoTitle {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Snackbar_MeasureNoTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Arrivée.
        /// </summary>
        public static string CosmicOnAirSummaryPage_Tag_Arrival {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Tag_Arrival", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Départ.
        /// </summary>
        public static string CosmicOnAirSummaryPage_Tag_Departure {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_Tag_Departure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aéroport.
        /// </summary>
        public static string CosmicOnAirSummaryPage_TitleData_Airport {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_TitleData_Airport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Environnement de mesure.
        /// </summary>
        public static string CosmicOnAirSummaryPage_TitleData_MeasureEnvironment {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPage_TitleData_MeasureEnvironment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Latitude.
        /// </summary>
        public static string CosmicOnAirSummaryPageDesktop_Hint_Latitude {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPageDesktop_Hint_Latitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Longitude.
        /// </summary>
        public static string CosmicOnAirSummaryPageDesktop_Hint_Longitude {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPageDesktop_Hint_Longitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Localisation.
        /// </summary>
        public static string CosmicOnAirSummaryPageDesktop_TitleInfo_Localisation {
            get {
                return ResourceManager.GetString("CosmicOnAirSummaryPageDesktop_TitleInfo_Localisation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Altitude.
        /// </summary>
        public static string EndMeasureDoseRateChart_LegendTitle_Altitude {
            get {
                return ResourceManager.GetString("EndMeasureDoseRateChart_LegendTitle_Altitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Débit de dose.
        /// </summary>
        public static string EndMeasureDoseRateChart_LegendTitle_DoseRate {
            get {
                return ResourceManager.GetString("EndMeasureDoseRateChart_LegendTitle_DoseRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Perte de connexion du capteur.
        /// </summary>
        public static string error_2010 {
            get {
                return ResourceManager.GetString("error_2010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Perte de connexion du capteur.
        /// </summary>
        public static string error_2011 {
            get {
                return ResourceManager.GetString("error_2011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de communication avec le capteur, veuillez reprendre la mesure du fond naturel.
        /// </summary>
        public static string error_2012 {
            get {
                return ResourceManager.GetString("error_2012", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mappage du port de communication du capteur.
        /// </summary>
        public static string error_2013 {
            get {
                return ResourceManager.GetString("error_2013", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez fournir le titre de la mesure.
        /// </summary>
        public static string error_4001 {
            get {
                return ResourceManager.GetString("error_4001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez tout d&apos;abord vous connecter à un capteur.
        /// </summary>
        public static string error_4010 {
            get {
                return ResourceManager.GetString("error_4010", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun capteur connecté.
        /// </summary>
        public static string error_4011 {
            get {
                return ResourceManager.GetString("error_4011", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une mesure du fond naturel est nécessaire.
        /// </summary>
        public static string error_5001 {
            get {
                return ResourceManager.GetString("error_5001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour de la position GPS en cours ...
        /// </summary>
        public static string error_5003 {
            get {
                return ResourceManager.GetString("error_5003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : la valeur du fond naturel est invalide.
        /// </summary>
        public static string error_7001 {
            get {
                return ResourceManager.GetString("error_7001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas d&apos;orage.
        /// </summary>
        public static string ExportMeasure_OpenRadiationData_NoThunderstorm {
            get {
                return ResourceManager.GetString("ExportMeasure_OpenRadiationData_NoThunderstorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Traversée d&apos;orage.
        /// </summary>
        public static string ExportMeasure_OpenRadiationData_Thunderstorm {
            get {
                return ResourceManager.GetString("ExportMeasure_OpenRadiationData_Thunderstorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à à 1 m.
        /// </summary>
        public static string ExportMeasureService_ExcelText_AtOneMeter {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_AtOneMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ville.
        /// </summary>
        public static string ExportMeasureService_ExcelText_City {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pays.
        /// </summary>
        public static string ExportMeasureService_ExcelText_Country {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_Country", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dans.
        /// </summary>
        public static string ExportMeasureService_ExcelText_Inside {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_Inside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sans pluie.
        /// </summary>
        public static string ExportMeasureService_ExcelText_NoRain {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_NoRain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à À terre.
        /// </summary>
        public static string ExportMeasureService_ExcelText_OnTheGround {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_OnTheGround", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dans le véhicule.
        /// </summary>
        public static string ExportMeasureService_ExcelText_OnTheRoad {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_OnTheRoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avec pluie.
        /// </summary>
        public static string ExportMeasureService_ExcelText_Rain {
            get {
                return ResourceManager.GetString("ExportMeasureService_ExcelText_Rain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesure arrêtée dans.
        /// </summary>
        public static string FiniteMeasureSettingsCard_Information_MeasureEndIn {
            get {
                return ResourceManager.GetString("FiniteMeasureSettingsCard_Information_MeasureEndIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mois.
        /// </summary>
        public static string GraphOpenRadiationCumulativeDose_Legend_Month {
            get {
                return ResourceManager.GetString("GraphOpenRadiationCumulativeDose_Legend_Month", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dose en vol.
        /// </summary>
        public static string GraphOpenRadiationCumulativeDose_Legende_FlightDose {
            get {
                return ResourceManager.GetString("GraphOpenRadiationCumulativeDose_Legende_FlightDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dose au sol.
        /// </summary>
        public static string GraphOpenRadiationCumulativeDose_Legende_GroundDose {
            get {
                return ResourceManager.GetString("GraphOpenRadiationCumulativeDose_Legende_GroundDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à À partir des données Veldelia, deux types d&apos;information s&apos;affichent : premièrement un graphe présentant le débit de dose relevé en temps réel lors d&apos;une mesure, deuxièmement un autre graphe montrant le comptage instantanné. Ces graphes sont renouvelés sur chaque mesure effetuée .
        /// </summary>
        public static string GraphsInformationPage_Information_DatasInformations {
            get {
                return ResourceManager.GetString("GraphsInformationPage_Information_DatasInformations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une fois le geste de zoom effectué vous pouvez utiliser le doigt ou la souris afin de déplacer le graphe pour mieux comparer les données.
        /// </summary>
        public static string GraphsInformationPage_Information_MoveInGraph {
            get {
                return ResourceManager.GetString("GraphsInformationPage_Information_MoveInGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour rétablir le graphe, effectuez un double taps pour avoir une visualisation globale du graphe.
        /// </summary>
        public static string GraphsInformationPage_Information_Unzoom {
            get {
                return ResourceManager.GetString("GraphsInformationPage_Information_Unzoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;petite icône en haut à gauche du graphe vous informe que vous pouvez utiliser les fonctionnalités du graphe.
        ///
        ///Pour utiliser les graphes une fois affichés à l&apos;écran, il suffit d&apos;utiliser le geste de pincement pour zoomer.
        ///    ///    /// D&apos;abord, sur une  mesure, deux doigts pour choisir la zone sur laquelle vous voulez effectuer le zoom .
        ///    ///    /// Puis, avec un seul doigt, en pinçant ou étirant les doigt, cela permet d&apos;effectuer un zoom sur les axes des abscisses ou ordonnées.
        /// </summary>
        public static string GraphsInformationPage_Information_UsingGraphs {
            get {
                return ResourceManager.GetString("GraphsInformationPage_Information_UsingGraphs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une fois le taps effectué, le graphe s&apos;affiche en grand.
        /// </summary>
        public static string GraphsInformationPage_Information_Zoom {
            get {
                return ResourceManager.GetString("GraphsInformationPage_Information_Zoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisation les graphiques.
        /// </summary>
        public static string GraphsInformationPage_InformationTitle_MoveInGraph {
            get {
                return ResourceManager.GetString("GraphsInformationPage_InformationTitle_MoveInGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour sortir.
        /// </summary>
        public static string GraphsInformationPage_InformationTitle_Unzoom {
            get {
                return ResourceManager.GetString("GraphsInformationPage_InformationTitle_Unzoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour zoomer.
        /// </summary>
        public static string GraphsInformationPage_InformationTitle_Zoom {
            get {
                return ResourceManager.GetString("GraphsInformationPage_InformationTitle_Zoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Informations sur les graphiques.
        ///    ///    /// Les graphes.
        /// </summary>
        public static string GraphsInformationPage_PageTitle_GraphsInformations {
            get {
                return ResourceManager.GetString("GraphsInformationPage_PageTitle_GraphsInformations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une fois le geste de zoom effectué vous pouvez utiliser le doigt ou la souris afin de déplacer le graphe pour mieux comparer les données.
        /// </summary>
        public static string GraphsInformationPageDesktop_Information_MoveInGraph {
            get {
                return ResourceManager.GetString("GraphsInformationPageDesktop_Information_MoveInGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour rétablir le graphe, effectuez un double taps pour avoir une visualisation globale du graphe.
        /// </summary>
        public static string GraphsInformationPageDesktop_Information_Unzoom {
            get {
                return ResourceManager.GetString("GraphsInformationPageDesktop_Information_Unzoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une fois le taps effectué, le graphe s&apos;affiche en grand.
        ///Pour utiliser les graphes une fois affichés à l&apos;écran, il suffit d&apos;utiliser le geste de pincement pour zoomer.
        ///    ///    /// D&apos;abord, sur une  mesure, deux doigts pour choisir la zone sur laquelle vous voulez effectuer le zoom .
        /// </summary>
        public static string GraphsInformationPageDesktop_Information_Zoom {
            get {
                return ResourceManager.GetString("GraphsInformationPageDesktop_Information_Zoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comptage en temps réel en cps.
        /// </summary>
        public static string GraphsPage_GraphTitle_CountRate {
            get {
                return ResourceManager.GetString("GraphsPage_GraphTitle_CountRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Débit de dose en temps réel en μSv/h.
        /// </summary>
        public static string GraphsPage_GraphTitle_DoseRate {
            get {
                return ResourceManager.GetString("GraphsPage_GraphTitle_DoseRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comptage en temps réel en cps.
        /// </summary>
        public static string GraphsPageDesktop_GraphTitle_CountRate {
            get {
                return ResourceManager.GetString("GraphsPageDesktop_GraphTitle_CountRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Débit de dose en temps réel en μSv/h.
        /// </summary>
        public static string GraphsPageDesktop_GraphTitle_DoseRate {
            get {
                return ResourceManager.GetString("GraphsPageDesktop_GraphTitle_DoseRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dose intégrée en temps réel en μSv.
        /// </summary>
        public static string GraphsPageDesktop_GraphTitle_IntegratedDose {
            get {
                return ResourceManager.GetString("GraphsPageDesktop_GraphTitle_IntegratedDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connectez un capteur ou désactivez l&apos;envoi des mesures vers OpenRadiation dans les parametres.
        ///    ///    /// Le graphe montrant les évolutions de débit de dose lors de la mesure n&apos;a pas pu s&apos;afficher
        /// </summary>
        public static string GraphsPageDesktop_InformationMessage_NoDataOpenRadiationDoseRateGraph {
            get {
                return ResourceManager.GetString("GraphsPageDesktop_InformationMessage_NoDataOpenRadiationDoseRateGraph", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il n&apos;y a pas encore de données disponibles dans les graphes. Veuillez connecter un capteur.
        /// </summary>
        public static string GraphsPageDesktop_InformationText_NoDatasInGraphs {
            get {
                return ResourceManager.GetString("GraphsPageDesktop_InformationText_NoDatasInGraphs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Graphes.
        /// </summary>
        public static string GraphsPageDesktop_PageTitle_Graphs {
            get {
                return ResourceManager.GetString("GraphsPageDesktop_PageTitle_Graphs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à OK.
        /// </summary>
        public static string InformationPopup_Button_Confirm {
            get {
                return ResourceManager.GetString("InformationPopup_Button_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à un opérateur et une date d&apos;intervention non envoyée.
        /// </summary>
        public static string InterventionPage_LabelTitle_UnsendIntervention {
            get {
                return ResourceManager.GetString("InterventionPage_LabelTitle_UnsendIntervention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Intervention.
        /// </summary>
        public static string InterventionPage_Title_IndividualDosimetry {
            get {
                return ResourceManager.GetString("InterventionPage_Title_IndividualDosimetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Session invalide.
        /// </summary>
        public static string InterventionPageView_InvalidSession {
            get {
                return ResourceManager.GetString("InterventionPageView_InvalidSession", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisir un autre capteur.
        /// </summary>
        public static string LastSensorConnectedCard_Button_Choose {
            get {
                return ResourceManager.GetString("LastSensorConnectedCard_Button_Choose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun capteur détecté.
        /// </summary>
        public static string ListOfSensorDesktop_EmptyViewTitle_NoSensorDetected {
            get {
                return ResourceManager.GetString("ListOfSensorDesktop_EmptyViewTitle_NoSensorDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Graphes.
        /// </summary>
        public static string MainPageDesktop_Menu_Graphs {
            get {
                return ResourceManager.GetString("MainPageDesktop_Menu_Graphs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Carte.
        /// </summary>
        public static string MainPageDesktop_Menu_Map {
            get {
                return ResourceManager.GetString("MainPageDesktop_Menu_Map", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesures.
        /// </summary>
        public static string MainPageDesktop_Menu_Measures {
            get {
                return ResourceManager.GetString("MainPageDesktop_Menu_Measures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres.
        /// </summary>
        public static string MainPageDesktop_Menu_Parameters {
            get {
                return ResourceManager.GetString("MainPageDesktop_Menu_Parameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Capteurs.
        /// </summary>
        public static string MainPageDesktop_Menu_Sensor {
            get {
                return ResourceManager.GetString("MainPageDesktop_Menu_Sensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone contrôlée 20 mSv/an.
        /// </summary>
        public static string MeasureDetailPage_AreasOfRegulation_ControlledArea {
            get {
                return ResourceManager.GetString("MeasureDetailPage_AreasOfRegulation_ControlledArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone verte contrôlée.
        /// </summary>
        public static string MeasureDetailPage_AreasOfRegulation_GreenControlledArea {
            get {
                return ResourceManager.GetString("MeasureDetailPage_AreasOfRegulation_GreenControlledArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone orange contrôlée.
        /// </summary>
        public static string MeasureDetailPage_AreasOfRegulation_OrangeControlledArea {
            get {
                return ResourceManager.GetString("MeasureDetailPage_AreasOfRegulation_OrangeControlledArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone rouge contrôlée.
        /// </summary>
        public static string MeasureDetailPage_AreasOfRegulation_RedControlledArea {
            get {
                return ResourceManager.GetString("MeasureDetailPage_AreasOfRegulation_RedControlledArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone surveillée 1 mSv/an.
        /// </summary>
        public static string MeasureDetailPage_AreasOfRegulation_UnrestrictedArea {
            get {
                return ResourceManager.GetString("MeasureDetailPage_AreasOfRegulation_UnrestrictedArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone jaune contrôlée.
        /// </summary>
        public static string MeasureDetailPage_AreasOfRegulation_YellowControlledArea {
            get {
                return ResourceManager.GetString("MeasureDetailPage_AreasOfRegulation_YellowControlledArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesure envoyée.
        /// </summary>
        public static string MeasureDetailPage_Badge_MeasureSend {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Badge_MeasureSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer.
        /// </summary>
        public static string MeasureDetailPage_Button_Close {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Button_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer.
        /// </summary>
        public static string MeasureDetailPage_Button_Delete {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Button_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mensuelle.
        /// </summary>
        public static string MeasureDetailPage_Button_MonthlyDose {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Button_MonthlyDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoyer.
        /// </summary>
        public static string MeasureDetailPage_Button_SendMeasure {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Button_SendMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire.
        /// </summary>
        public static string MeasureDetailPage_DataTitle_Comment {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DataTitle_Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comptage (cps).
        /// </summary>
        public static string MeasureDetailPage_DataTitle_CountRate {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DataTitle_CountRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Débit de dose (μSv/h).
        /// </summary>
        public static string MeasureDetailPage_DataTitle_DoseRate {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DataTitle_DoseRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dose mesurée (μSv).
        /// </summary>
        public static string MeasureDetailPage_DataTitle_MeasuredDose {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DataTitle_MeasuredDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Photo.
        /// </summary>
        public static string MeasureDetailPage_DataTitle_Picture {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DataTitle_Picture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scan.
        /// </summary>
        public static string MeasureDetailPage_DataTitle_Scan {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DataTitle_Scan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non.
        /// </summary>
        public static string MeasureDetailPage_DialogButton_Cancel {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DialogButton_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui.
        /// </summary>
        public static string MeasureDetailPage_DialogButton_Delete {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DialogButton_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez vous supprimer cette mesure ?.
        /// </summary>
        public static string MeasureDetailPage_DialogInformation_DeleteThisMeasure {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DialogInformation_DeleteThisMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer.
        /// </summary>
        public static string MeasureDetailPage_DialogTitle_Delete {
            get {
                return ResourceManager.GetString("MeasureDetailPage_DialogTitle_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée.
        /// </summary>
        public static string MeasureDetailPage_InformationTitle_Duration {
            get {
                return ResourceManager.GetString("MeasureDetailPage_InformationTitle_Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de mesure.
        /// </summary>
        public static string MeasureDetailPage_InformationTitle_MeasureDate {
            get {
                return ResourceManager.GetString("MeasureDetailPage_InformationTitle_MeasureDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Capteur.
        /// </summary>
        public static string MeasureDetailPage_InformationTitle_Sensor {
            get {
                return ResourceManager.GetString("MeasureDetailPage_InformationTitle_Sensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heure début.
        /// </summary>
        public static string MeasureDetailPage_InformationTitle_StartHour {
            get {
                return ResourceManager.GetString("MeasureDetailPage_InformationTitle_StartHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echéc envoi, réseau ou serveur indisponibles .
        /// </summary>
        public static string MeasureDetailPage_SnacbarError_MeasureNotSend {
            get {
                return ResourceManager.GetString("MeasureDetailPage_SnacbarError_MeasureNotSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de connexion Internet disponible.
        /// </summary>
        public static string MeasureDetailPage_SnackbarError_NoInternet {
            get {
                return ResourceManager.GetString("MeasureDetailPage_SnackbarError_NoInternet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echéc de la connexion serveur ! Cette mesure n&apos;a pas pu être envoyée.
        /// </summary>
        public static string MeasureDetailPage_SnackbarError_ServerNotAnswer {
            get {
                return ResourceManager.GetString("MeasureDetailPage_SnackbarError_ServerNotAnswer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Règlementions.
        /// </summary>
        public static string MeasureDetailPage_Title_RegulationRadioactiveAreas {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Title_RegulationRadioactiveAreas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Détails d&apos;une mesure.
        /// </summary>
        public static string MeasureDetailsPage_DesktopPageTitle_MeasureDetails {
            get {
                return ResourceManager.GetString("MeasureDetailsPage_DesktopPageTitle_MeasureDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter.
        /// </summary>
        public static string MeasurePage_ActionButton_Export {
            get {
                return ResourceManager.GetString("MeasurePage_ActionButton_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string MeasurePage_Button_Cancel {
            get {
                return ResourceManager.GetString("MeasurePage_Button_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer.
        /// </summary>
        public static string MeasurePage_Button_Delete {
            get {
                return ResourceManager.GetString("MeasurePage_Button_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A terre.
        /// </summary>
        public static string MeasurePage_Button_GroundLevel {
            get {
                return ResourceManager.GetString("MeasurePage_Button_GroundLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En vol.
        /// </summary>
        public static string MeasurePage_Button_OnPlane {
            get {
                return ResourceManager.GetString("MeasurePage_Button_OnPlane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionner.
        /// </summary>
        public static string MeasurePage_Button_Select {
            get {
                return ResourceManager.GetString("MeasurePage_Button_Select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trier la liste.
        /// </summary>
        public static string MeasurePage_Button_SortList {
            get {
                return ResourceManager.GetString("MeasurePage_Button_SortList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout sélectionner.
        /// </summary>
        public static string MeasurePage_CheckboxText_SelectAll {
            get {
                return ResourceManager.GetString("MeasurePage_CheckboxText_SelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string MeasurePage_DialogButton_Cancel {
            get {
                return ResourceManager.GetString("MeasurePage_DialogButton_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gérer les mesures.
        /// </summary>
        public static string MeasurePage_DialogButton_ManageMeasures {
            get {
                return ResourceManager.GetString("MeasurePage_DialogButton_ManageMeasures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre limite de mesures atteinte. Veuillez supprimer des mesures pour pouvoir en réaliser de nouvelles.
        /// </summary>
        public static string MeasurePage_DialogDescription_NeedDeleteMeasures {
            get {
                return ResourceManager.GetString("MeasurePage_DialogDescription_NeedDeleteMeasures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention.
        /// </summary>
        public static string MeasurePage_DialogTitle_Warning {
            get {
                return ResourceManager.GetString("MeasurePage_DialogTitle_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter le noir et blanc en .kml.
        /// </summary>
        public static string MeasurePage_Export_Blue {
            get {
                return ResourceManager.GetString("MeasurePage_Export_Blue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter le vert en .kml.
        /// </summary>
        public static string MeasurePage_Export_Green {
            get {
                return ResourceManager.GetString("MeasurePage_Export_Green", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter le rouge en .kml.
        /// </summary>
        public static string MeasurePage_Export_Red {
            get {
                return ResourceManager.GetString("MeasurePage_Export_Red", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter le blanc en .kml.
        /// </summary>
        public static string MeasurePage_Export_White {
            get {
                return ResourceManager.GetString("MeasurePage_Export_White", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Exporter le jaune en .kml.
        /// </summary>
        public static string MeasurePage_Export_Yellow {
            get {
                return ResourceManager.GetString("MeasurePage_Export_Yellow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vos mesures nécessitent des corrections environnementales avant d&apos;obtenir un calcul de dose représentatif.
        ///Nombre de mesures égal à .
        /// </summary>
        public static string MeasurePage_Information_HaveCarriedOut {
            get {
                return ResourceManager.GetString("MeasurePage_Information_HaveCarriedOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sur 50 mesures.
        /// </summary>
        public static string MeasurePage_Information_OutOf50Measurement {
            get {
                return ResourceManager.GetString("MeasurePage_Information_OutOf50Measurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez atteint les 50 mesures maximum. Pour ajouter des nouvelles mesures, vous devez supprimer les précédentes.
        /// </summary>
        public static string MeasurePage_Information_Reached50Measures {
            get {
                return ResourceManager.GetString("MeasurePage_Information_Reached50Measures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lorem Ipsum.
        /// </summary>
        public static string MeasurePage_ListViewEmpty_NoMeasures {
            get {
                return ResourceManager.GetString("MeasurePage_ListViewEmpty_NoMeasures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Titre, commentaire, scan...
        /// </summary>
        public static string MeasurePage_SearchBarPlaceholder_TitleCommentScan {
            get {
                return ResourceManager.GetString("MeasurePage_SearchBarPlaceholder_TitleCommentScan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La mesure est trop courte, elle ne sera pas enregistrée.
        /// </summary>
        public static string MeasurePage_Snackbar_MeasureTooShort {
            get {
                return ResourceManager.GetString("MeasurePage_Snackbar_MeasureTooShort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesure envoyée.
        /// </summary>
        public static string MeasurePage_SnackbarInformation_MeasureSend {
            get {
                return ResourceManager.GetString("MeasurePage_SnackbarInformation_MeasureSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer.
        /// </summary>
        public static string MeasureSettingsPage_Button_Close {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_Button_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reset.
        /// </summary>
        public static string MeasureSettingsPage_Button_ResetSettings {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_Button_ResetSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarder.
        /// </summary>
        public static string MeasureSettingsPage_Button_Save {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_Button_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesure finie.
        /// </summary>
        public static string MeasureSettingsPage_CardTitle_FiniteMeasure {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_CardTitle_FiniteMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesure Open Radiation.
        /// </summary>
        public static string MeasureSettingsPage_CardTitle_FreeTimeMeasure {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_CardTitle_FreeTimeMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesure instantanée.
        /// </summary>
        public static string MeasureSettingsPage_CardTitle_InstantMeasure {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_CardTitle_InstantMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retourner.
        /// </summary>
        public static string MeasureSettingsPage_DesktopButton_Back {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_DesktopButton_Back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres de mesures.
        /// </summary>
        public static string MeasureSettingsPage_DesktopPageTitle_MeasureParameters {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_DesktopPageTitle_MeasureParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La mesure instantanée demande une durée minimum de 10 secondes.
        /// </summary>
        public static string MeasureSettingsPage_ErrorMessage_MinimumValue {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_ErrorMessage_MinimumValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La mise à jour et la suppression de commentaire sera disponible à la fin de la mesure, sur la carte ou dans la section mesures.
        /// </summary>
        public static string MeasureSettingsPage_Information_UpdateOrSaveCommentAtEndOfMeasure {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_Information_UpdateOrSaveCommentAtEndOfMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire.
        /// </summary>
        public static string MeasureSettingsPage_Title_Comment {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_Title_Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres de mesures.
        /// </summary>
        public static string MeasureSettingsPage_Title_MeasureSettings {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_Title_MeasureSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les paramètres de mesures ont bien été enregistrés.
        /// </summary>
        public static string MeasureSettingsPage_ValidationMessage_SettingsSaved {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_ValidationMessage_SettingsSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer.
        /// </summary>
        public static string MeasuresPage_DesktopButton_Delete {
            get {
                return ResourceManager.GetString("MeasuresPage_DesktopButton_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trier.
        /// </summary>
        public static string MeasuresPage_DesktopButton_Sort {
            get {
                return ResourceManager.GetString("MeasuresPage_DesktopButton_Sort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Relevés en temps réel.
        /// </summary>
        public static string MeasuresPage_Title_RealTimeReading {
            get {
                return ResourceManager.GetString("MeasuresPage_Title_RealTimeReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoyer vers Riumweb.
        /// </summary>
        public static string MeasuresPageDesktop_Button_SendToVallatraWeb {
            get {
                return ResourceManager.GetString("MeasuresPageDesktop_Button_SendToVallatraWeb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune mesure à envoyer.
        /// </summary>
        public static string MeasuresPageDesktop_Toast_NoMeasureToSend {
            get {
                return ResourceManager.GetString("MeasuresPageDesktop_Toast_NoMeasureToSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echéc de l envoi de toutes les mesures, celles enregistrées ont été envoyées.
        /// </summary>
        public static string MeasuresPageDesktop_Toast_SendMeasureOver {
            get {
                return ResourceManager.GetString("MeasuresPageDesktop_Toast_SendMeasureOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesure instantanée.
        /// </summary>
        public static string MeasureSummaryPage_Badge_DirectMeasure {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Badge_DirectMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code barre.
        /// </summary>
        public static string MeasureSummaryPage_Button_BarCode {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Button_BarCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string MeasureSummaryPage_Button_Cancel {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Button_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nfc.
        /// </summary>
        public static string MeasureSummaryPage_Button_Nfc {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Button_Nfc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à QR code.
        /// </summary>
        public static string MeasureSummaryPage_Button_QrCode {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Button_QrCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarder.
        /// </summary>
        public static string MeasureSummaryPage_Button_Save {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Button_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comptage (cps).
        /// </summary>
        public static string MeasureSummaryPage_DataTitle_CountRate {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_DataTitle_CountRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cumulé sur une heure (μSv).
        /// </summary>
        public static string MeasureSummaryPage_DataTitle_CumulativeDoseHour {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_DataTitle_CumulativeDoseHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cumulé sur un mois (μSv).
        /// </summary>
        public static string MeasureSummaryPage_DataTitle_CumulativeDoseMonth {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_DataTitle_CumulativeDoseMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Débit de dose (μSv/h).
        /// </summary>
        public static string MeasureSummaryPage_DataTitle_DoseRate {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_DataTitle_DoseRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résumé de mesure.
        /// </summary>
        public static string MeasureSummaryPage_DesktopPageTitle_MeasureSummary {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_DesktopPageTitle_MeasureSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Facultatif.
        /// </summary>
        public static string MeasureSummaryPage_Information_Optionnal {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Information_Optionnal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée.
        /// </summary>
        public static string MeasureSummaryPage_InformationTitle_Duration {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Environnement.
        /// </summary>
        public static string MeasureSummaryPage_InformationTitle_Environment {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_Environment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de mesure.
        /// </summary>
        public static string MeasureSummaryPage_InformationTitle_MeasureDate {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_MeasureDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée minimum.
        /// </summary>
        public static string MeasureSummaryPage_InformationTitle_MinimalDuration {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_MinimalDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombre de mesures.
        /// </summary>
        public static string MeasureSummaryPage_InformationTitle_NumberOfMeasures {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_NumberOfMeasures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Capteur.
        /// </summary>
        public static string MeasureSummaryPage_InformationTitle_Sensor {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_Sensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heure début.
        /// </summary>
        public static string MeasureSummaryPage_InformationTitle_StartHour {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_StartHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résultat.
        /// </summary>
        public static string MeasureSummaryPage_Result {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Result", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire.
        /// </summary>
        public static string MeasureSummaryPage_Title_Comment {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dose mesurée (μSv).
        /// </summary>
        public static string MeasureSummaryPage_Title_MeasuredDose {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_MeasuredDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Titre de mesure.
        /// </summary>
        public static string MeasureSummaryPage_Title_MeasureTitle {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_MeasureTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mensuelle.
        /// </summary>
        public static string MeasureSummaryPage_Title_MonthlyDose {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_MonthlyDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Photo.
        /// </summary>
        public static string MeasureSummaryPage_Title_Picture {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_Picture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scan.
        /// </summary>
        public static string MeasureSummaryPage_Title_Scan {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_Scan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone contrôlée 20 mSv/an.
        /// </summary>
        public static string MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_AreasOfRegulation_ControlledArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone verte contrôlée.
        /// </summary>
        public static string MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_AreasOfRegulation_GreenControlledArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone orange contrôlée.
        /// </summary>
        public static string MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_AreasOfRegulation_OrangeControlledArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone rouge contrôlée.
        /// </summary>
        public static string MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_AreasOfRegulation_RedControlledArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone surveillée 1 mSv/an.
        /// </summary>
        public static string MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_AreasOfRegulation_UnrestrictedArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Zone jaune contrôlée.
        /// </summary>
        public static string MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_AreasOfRegulation_YellowControlledArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Règlementions.
        /// </summary>
        public static string MeasureSummaryPageDesktop_Title_RegulationRadioactiveAreas {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_Title_RegulationRadioactiveAreas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scanner un capteur.
        /// </summary>
        public static string NfcMeasurePage_ScanInstruction {
            get {
                return ResourceManager.GetString("NfcMeasurePage_ScanInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez avoir un capteur connecté.
        /// </summary>
        public static string Notifications_NoSensorDetected {
            get {
                return ResourceManager.GetString("Notifications_NoSensorDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La connexion à un compte Open Radiation n&apos;est pas nécessaire pour exporter vos mesures sur leur plateforme.
        /// </summary>
        public static string OpenRadiationAccountParameterPageDesktop_InformationText_NoNeedToBeConnected {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParameterPageDesktop_InformationText_NoNeedToBeConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte Open Radiation.
        /// </summary>
        public static string OpenRadiationAccountParameterPageDesktop_PageTitle_OpenRadiationAccount {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParameterPageDesktop_PageTitle_OpenRadiationAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoi automatique.
        /// </summary>
        public static string OpenRadiationAccountParameterPageDesktop_ParameterTitle_AutomaticSend {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParameterPageDesktop_ParameterTitle_AutomaticSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string OpenRadiationAccountParametersPage_Button_Cancel {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_Button_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se connecter.
        /// </summary>
        public static string OpenRadiationAccountParametersPage_Button_Connect {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_Button_Connect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se déconnecter.
        /// </summary>
        public static string OpenRadiationAccountParametersPage_Button_Disconnect {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_Button_Disconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe.
        /// </summary>
        public static string OpenRadiationAccountParametersPage_EntryHint_Password {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_EntryHint_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant.
        /// </summary>
        public static string OpenRadiationAccountParametersPage_EntryHint_Usename {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_EntryHint_Usename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte oublié ?.
        /// </summary>
        public static string OpenRadiationAccountParametersPage_HelpText_ForgotPassword {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_HelpText_ForgotPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connectez vous à votre compte pour envoyer automatiquement vos mesures vers OpenRadiation
        ///    ///    /// La connexion à un compte Open Radiation n&apos;est pas nécessaire pour exporter vos mesures sur leur plateforme.
        /// </summary>
        public static string OpenRadiationAccountParametersPage_InformationText_ConnectToAccount {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_InformationText_ConnectToAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La connexion à un compte Open Radiation n&apos;est pas nécessaire pour exporter vos mesures sur leur plateforme.
        /// </summary>
        public static string OpenRadiationAccountParametersPage_InformationText_NoNeedToBeConnected {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_InformationText_NoNeedToBeConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connecté à un compte Open Radiation.
        ///    ///    /// Mesures envoyées automatiquement.
        /// </summary>
        public static string OpenRadiationAccountParametersPage_InformationText_YouAreConnected {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_InformationText_YouAreConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte Open Radiation.
        /// </summary>
        public static string OpenRadiationAccountParametersPage_PageTitle_OpenRadiationAccount {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_PageTitle_OpenRadiationAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de communiquer avec le serveur.
        /// </summary>
        public static string OpenRadiationAccountParametersPage_SnackBarError_EnableToCommunicate {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_SnackBarError_EnableToCommunicate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez entrer vos identifiants de connexion.
        /// </summary>
        public static string OpenRadiationAccountParametersPage_SnackbarError_EnterLoginDetails {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_SnackbarError_EnterLoginDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer la mesure via Open Radiation.
        /// </summary>
        public static string OpenRadiationAccountParametersPage_Text_ActivateOpenRadiationMeasurement {
            get {
                return ResourceManager.GetString("OpenRadiationAccountParametersPage_Text_ActivateOpenRadiationMeasurement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echec envoi du commentaire vers OpenRadiation .
        /// </summary>
        public static string OpenRadiationDatasJson_SnackbarInfo_CommentNotSend {
            get {
                return ResourceManager.GetString("OpenRadiationDatasJson_SnackbarInfo_CommentNotSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Evolution du débit de dose de la mesure.
        /// </summary>
        public static string OpenRadiationDetailPage_DataTitle_DoseRateEvolution {
            get {
                return ResourceManager.GetString("OpenRadiationDetailPage_DataTitle_DoseRateEvolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesures envoyées vers OpenRadiation .
        /// </summary>
        public static string OpenRadiationDetailPage_SnackbarInfo_MeasuresSent {
            get {
                return ResourceManager.GetString("OpenRadiationDetailPage_SnackbarInfo_MeasuresSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesure OpenRadiation .
        /// </summary>
        public static string OpenRadiationMeasureBadge_Title_MeasureOpenRadiation {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureBadge_Title_MeasureOpenRadiation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer.
        /// </summary>
        public static string OpenRadiationMeasureDetailPage_Button_Close {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_Button_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer.
        /// </summary>
        public static string OpenRadiationMeasureDetailPage_Button_Delete {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_Button_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Arrivée.
        /// </summary>
        public static string OpenRadiationMeasureDetailPage_DataTitle_Arrival {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_DataTitle_Arrival", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Départ.
        /// </summary>
        public static string OpenRadiationMeasureDetailPage_DataTitle_Departure {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_DataTitle_Departure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro de vol.
        /// </summary>
        public static string OpenRadiationMeasureDetailPage_DataTitle_FlightNumber {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_DataTitle_FlightNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Météo.
        /// </summary>
        public static string OpenRadiationMeasureDetailPage_DataTitle_Weather {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_DataTitle_Weather", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas d&apos;orage.
        /// </summary>
        public static string OpenRadiationMeasureDetailPage_Frame_NoThunderstorm {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_Frame_NoThunderstorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Traversée d&apos;orage.
        /// </summary>
        public static string OpenRadiationMeasureDetailPage_Frame_Thunderstorm {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_Frame_Thunderstorm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Au sol.
        /// </summary>
        public static string OpenRadiationMeasureDetailPage_Info_Ground {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_Info_Ground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En avion.
        /// </summary>
        public static string OpenRadiationMeasureDetailPage_Info_Plane {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureDetailPage_Info_Plane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La connexion avec le capteur a été coupé pendant une longue période.La mesure ne pourra pas être exploitée.
        /// </summary>
        public static string OpenRadiationMeasureRunning_Alert_Background {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Alert_Background", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée.
        /// </summary>
        public static string OpenRadiationMeasureRunning_DataTitle_Duration {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_DataTitle_Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Moyenne de comptage.
        /// </summary>
        public static string OpenRadiationMeasureRunning_Info_AverageCountRate {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_AverageCountRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Moyenne débit dose.
        /// </summary>
        public static string OpenRadiationMeasureRunning_Info_AverageDoseRate {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_AverageDoseRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comptage instantané.
        /// </summary>
        public static string OpenRadiationMeasureRunning_Info_CountRate {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_CountRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dose cumulée.
        /// </summary>
        public static string OpenRadiationMeasureRunning_Info_CumulativeDose {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_CumulativeDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Débit de dose instantané.
        /// </summary>
        public static string OpenRadiationMeasureRunning_Info_DoseRate {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_DoseRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Première mesure.
        /// </summary>
        public static string OpenRadiationMeasureRunning_Info_FirstMeasure {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_FirstMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à durée max : .
        /// </summary>
        public static string OpenRadiationMeasureRunning_Info_MaxDuration {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_MaxDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Temps de la Mesure en cours de: .
        /// </summary>
        public static string OpenRadiationMeasureRunning_Info_MeasureAutoOf {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_MeasureAutoOf", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nombres de mesures réalisées.
        /// </summary>
        public static string OpenRadiationMeasureRunning_Info_MeasuresMade {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_MeasuresMade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Progression.
        /// </summary>
        public static string OpenRadiationMeasureRunning_Info_Progression {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Info_Progression", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à cps.
        /// </summary>
        public static string OpenRadiationMeasureRunning_Unity_Counts {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureRunning_Unity_Counts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée max: 24h00.
        /// </summary>
        public static string OpenRadiationMeasureSettingsCard_LabelInfo_MeasureDurationMax {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureSettingsCard_LabelInfo_MeasureDurationMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesure arrêtée dans.
        /// </summary>
        public static string OpenRadiationMeasureSettingsCard_LabelInfo_MeasureEndAfter {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureSettingsCard_LabelInfo_MeasureEndAfter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coups.
        /// </summary>
        public static string OpenRadiationMeasureSettingsCard_LabelUnity_Count {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureSettingsCard_LabelUnity_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heures.
        /// </summary>
        public static string OpenRadiationMeasureSettingsCard_LabelUnity_Hours {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureSettingsCard_LabelUnity_Hours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mins.
        /// </summary>
        public static string OpenRadiationMeasureSettingsCard_LabelUnity_Minutes {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureSettingsCard_LabelUnity_Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de temps maximum.
        /// </summary>
        public static string OpenRadiationMeasureSettingsCardDesktop_CheckboxText_NoTimeLimit {
            get {
                return ResourceManager.GetString("OpenRadiationMeasureSettingsCardDesktop_CheckboxText_NoTimeLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoi automatique impossible, mesures sauvegardées.
        /// </summary>
        public static string OpenRadiationService_SnackbarError_ImpossibleToSend {
            get {
                return ResourceManager.GetString("OpenRadiationService_SnackbarError_ImpossibleToSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesure envoyée vers la plateforme OpenRadiation.
        /// </summary>
        public static string OpenRadiationService_SnackbarInfo_MeasureSend {
            get {
                return ResourceManager.GetString("OpenRadiationService_SnackbarInfo_MeasureSend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde dose cumulée sur 1 mois automatique à partir des 13 dernières mesures.
        /// </summary>
        public static string OpenRadiationSummaryPage_AreaTitle_SaveCumulativeDose {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_AreaTitle_SaveCumulativeDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A 1 m.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_AtOneMeter {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_AtOneMeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ville.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_City {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pays.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_Country {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_Country", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dans.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_Inside {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_Inside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sans pluie.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_NoRain {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_NoRain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Au sol.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_OnGround {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_OnGround", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En route.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_OnTheRoad {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_OnTheRoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Avec pluie.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_Rain {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_Rain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En vol.
        /// </summary>
        public static string OpenRadiationSummaryPage_CheckboxTitle_Flight {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_CheckboxTitle_Flight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A terre.
        /// </summary>
        public static string OpenRadiationSummaryPage_CheckboxTitle_Ground {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_CheckboxTitle_Ground", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ne pas exporter.
        /// </summary>
        public static string OpenRadiationSummaryPage_CheckboxTitle_NotSave {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_CheckboxTitle_NotSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde dose cumulée sur 1 mois.
        /// </summary>
        public static string OpenRadiationSummaryPage_DataTitle_SaveCumulativeDose {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_DataTitle_SaveCumulativeDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Environnement de mesure.
        /// </summary>
        public static string OpenRadiationSummaryPage_InfoTitle_MeasureEnvironment {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_InfoTitle_MeasureEnvironment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Position du capteur.
        /// </summary>
        public static string OpenRadiationSummaryPage_InfoTitle_SensorPosition {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_InfoTitle_SensorPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Météo.
        /// </summary>
        public static string OpenRadiationSummaryPage_InfoTitle_Weather {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_InfoTitle_Weather", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mesure envoyée vers la plateforme OpenRadiation .
        /// </summary>
        public static string OpenRadiationSummaryPage_SnackbarInfo_MeasuresSent {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_SnackbarInfo_MeasuresSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appairer mon compte.
        /// </summary>
        public static string PairingToVallatraWebParametersPage_Button_PairingToVallatraWeb {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPage_Button_PairingToVallatraWeb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer le mode intervention.
        /// </summary>
        public static string PairingToVallatraWebParametersPage_DataTitle_ActivateInterventionMode {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPage_DataTitle_ActivateInterventionMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à &apos;à partir de votre mail récupérez les informations nécessaire à l&apos;appairage&apos;.
        /// </summary>
        public static string PairingToVallatraWebParametersPageDesktop_InstructionPairing_GetQrContent {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageDesktop_InstructionPairing_GetQrContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer la dosimétrie personnelle.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_ActivatePersonalDosimeter {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ActivatePersonalDosimeter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Activer envoi des mesures.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_ActivateRadiameterSendDatas {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ActivateRadiameterSendDatas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous appartenez à la structure .
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_AppairedToVallatraWeb {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_AppairedToVallatraWeb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_Connection {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_Connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si vous pensez que notre serveur devrait être en ligne, veuillez nous contacter.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_ConsigneServer {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ConsigneServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déconnexion.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_Disconnection {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_Disconnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de Passe Oublié ?.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_ForgetPassword {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ForgetPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_Identifiant {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_Identifiant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le serveur est inaccessible.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_InaccessServer {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_InaccessServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vos identifiants ne sont pas reconnus.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_IncorrectPwd {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_IncorrectPwd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liste des serveurs blancs.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_ListOfServer {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ListOfServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de connexion Internet : impossible de se connecter à Libresignal.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_NotInternet {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_NotInternet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_Password {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse du serveur.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_ServerAddress {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ServerAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur activé.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_UserEnabled {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_UserEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fond naturel.
        /// </summary>
        public static string ParametersPage_ButtonTitle_BackgroundNoise {
            get {
                return ResourceManager.GetString("ParametersPage_ButtonTitle_BackgroundNoise", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appairer mon compte.
        /// </summary>
        public static string ParametersPage_PairingVallatraWeb_AppairingTitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_AppairingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appairer mon compte.
        /// </summary>
        public static string ParametersPage_PairingVallatraWeb_AppairTitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_AppairTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez scanner votre QR code.
        /// </summary>
        public static string ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_Empty {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scannez un QrCode valide.
        /// </summary>
        public static string ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_FormatInvalid {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_FormatInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à QR Code invalide.
        /// </summary>
        public static string ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_Invalid {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_ErrorQrCodeSubtitle_Invalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre compte doit être associé à un compte mobile de l&apos;organisation de votre serveur.
        /// </summary>
        public static string ParametersPage_PairingVallatraWeb_ErrorServerSubtitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_ErrorServerSubtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème de connexion.
        /// </summary>
        public static string ParametersPage_PairingVallatraWeb_ErrorTitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_ErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre compte n&apos;est pas associé à l&apos;application.
        /// </summary>
        public static string ParametersPage_PairingVallatraWeb_NotAppairSubtitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_NotAppairSubtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appairé mon compte.
        /// </summary>
        public static string ParametersPage_PairingVallatraWeb_NotAppairTitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_NotAppairTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appairé mon appareil.
        /// </summary>
        public static string ParametersPage_PairingVallatraWeb_Personalized {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_Personalized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non.
        /// </summary>
        public static string ParametersPage_PairingVallatraWeb_SharedDatasNo {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_SharedDatasNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Partage autorisé du nuage radioactif.
        /// </summary>
        public static string ParametersPage_PairingVallatraWeb_SharedDatasSubtitle {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_SharedDatasSubtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui.
        /// </summary>
        public static string ParametersPage_PairingVallatraWeb_SharedDatasYes {
            get {
                return ResourceManager.GetString("ParametersPage_PairingVallatraWeb_SharedDatasYes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser.
        /// </summary>
        public static string ParametersPage_ResetTitle {
            get {
                return ResourceManager.GetString("ParametersPage_ResetTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à VallatraWeb.
        /// </summary>
        public static string ParametersPage_VallatraWebTitle {
            get {
                return ResourceManager.GetString("ParametersPage_VallatraWebTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Partage des mesures.
        /// </summary>
        public static string ParametersPage_SharedDatasTitle {
            get {
                return ResourceManager.GetString("ParametersPage_SharedDatasTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres.
        /// </summary>
        public static string ParametersPage_Title {
            get {
                return ResourceManager.GetString("ParametersPage_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unité du débit de dose.
        /// </summary>
        public static string ParametersPage_UnityDoseRateTitle {
            get {
                return ResourceManager.GetString("ParametersPage_UnityDoseRateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte Open Radiation.
        /// </summary>
        public static string ParametersPageDesktop_Button_OpenRadiationAccount {
            get {
                return ResourceManager.GetString("ParametersPageDesktop_Button_OpenRadiationAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ceci n&apos;est pas un QrCode valide.
        /// </summary>
        public static string ParametersPageDesktop_IsNotAQrCode {
            get {
                return ResourceManager.GetString("ParametersPageDesktop_IsNotAQrCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à débit de dose.
        /// </summary>
        public static string RealTimeCountRateDataGraphDesktop_Legend_DoseRate {
            get {
                return ResourceManager.GetString("RealTimeCountRateDataGraphDesktop_Legend_DoseRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Comptage.
        /// </summary>
        public static string RealTimeDatas_Button_CountRate {
            get {
                return ResourceManager.GetString("RealTimeDatas_Button_CountRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Débit de dose.
        /// </summary>
        public static string RealTimeDatas_Button_DoseRate {
            get {
                return ResourceManager.GetString("RealTimeDatas_Button_DoseRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Relevés en temps réel.
        /// </summary>
        public static string RealTimeDatas_Title_RealTimeReading {
            get {
                return ResourceManager.GetString("RealTimeDatas_Title_RealTimeReading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lancez une mesure pour voir les relevés en temps réel.
        /// </summary>
        public static string RealTimeDatasDesktop_Title_OnRunningMeasure {
            get {
                return ResourceManager.GetString("RealTimeDatasDesktop_Title_OnRunningMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Evolution du débit de dose (µSv/h).
        /// </summary>
        public static string RealTimeDoseRateDataGraphDesktop_Legend_DoseRate {
            get {
                return ResourceManager.GetString("RealTimeDoseRateDataGraphDesktop_Legend_DoseRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non.
        /// </summary>
        public static string ResetDialog_Button_Cancel {
            get {
                return ResourceManager.GetString("ResetDialog_Button_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser.
        /// </summary>
        public static string ResetDialog_Button_Reset {
            get {
                return ResourceManager.GetString("ResetDialog_Button_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez vous réinitialiser tous les paramètres par défaut ?.
        /// </summary>
        public static string ResetDialog_InformativeText_WantToResetAll {
            get {
                return ResourceManager.GetString("ResetDialog_InformativeText_WantToResetAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout réinitialiser.
        /// </summary>
        public static string ResetDialog_Title_ResetAll {
            get {
                return ResourceManager.GetString("ResetDialog_Title_ResetAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer.
        /// </summary>
        public static string ResetParametersPage_Button_Close {
            get {
                return ResourceManager.GetString("ResetParametersPage_Button_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser.
        /// </summary>
        public static string ResetParametersPage_Button_Reset {
            get {
                return ResourceManager.GetString("ResetParametersPage_Button_Reset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout réinitialiser.
        /// </summary>
        public static string ResetParametersPage_Button_ResetAll {
            get {
                return ResourceManager.GetString("ResetParametersPage_Button_ResetAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cliquez sur le bouton pour tous les paramètres par défaut.
        /// </summary>
        public static string ResetParametersPage_InformatifText_ResetAllSettings {
            get {
                return ResourceManager.GetString("ResetParametersPage_InformatifText_ResetAllSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez sélectionner les paramètres à réinitialiser.
        /// </summary>
        public static string ResetParametersPage_InformatifText_SelectSettingsToReset {
            get {
                return ResourceManager.GetString("ResetParametersPage_InformatifText_SelectSettingsToReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser les graphes.
        /// </summary>
        public static string ResetParametersPage_SettingsTitle_ResetGraphs {
            get {
                return ResourceManager.GetString("ResetParametersPage_SettingsTitle_ResetGraphs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser le dernier capteur connecté.
        /// </summary>
        public static string ResetParametersPage_SettingsTitle_ResetLastSensorConnected {
            get {
                return ResourceManager.GetString("ResetParametersPage_SettingsTitle_ResetLastSensorConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser la liste des mesures.
        ///Attention :
        ///    ///    /// Cette donnée ne pourra plus être récupérée après opération.
        /// </summary>
        public static string ResetParametersPage_SettingsTitle_ResetMeasureList {
            get {
                return ResourceManager.GetString("ResetParametersPage_SettingsTitle_ResetMeasureList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser les paramètres de mesures.
        /// </summary>
        public static string ResetParametersPage_SettingsTitle_ResetMeasureSettings {
            get {
                return ResourceManager.GetString("ResetParametersPage_SettingsTitle_ResetMeasureSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser les paramètres Open Radiation.
        /// </summary>
        public static string ResetParametersPage_SettingsTitle_ResetOpenRadiationSettings {
            get {
                return ResourceManager.GetString("ResetParametersPage_SettingsTitle_ResetOpenRadiationSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réinitialiser les paramètres VallatraWeb.
        /// </summary>
        public static string ResetParametersPage_SettingsTitle_ResetVallatraWebSettings {
            get {
                return ResourceManager.GetString("ResetParametersPage_SettingsTitle_ResetVallatraWebSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les données sélectionnées ont bien été réinitialisé.
        /// </summary>
        public static string ResetParametersPage_ValidationText_DatasReset {
            get {
                return ResourceManager.GetString("ResetParametersPage_ValidationText_DatasReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retour.
        /// </summary>
        public static string ResetParametersPageDesktop_Button_Back {
            get {
                return ResourceManager.GetString("ResetParametersPageDesktop_Button_Back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dose cumulée.
        /// </summary>
        public static string VeldeLiaMeasureRunningArea_DataTitle_CumulativeDose {
            get {
                return ResourceManager.GetString("VeldeLiaMeasureRunningArea_DataTitle_CumulativeDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez autoriser l&apos;accès à votre appareil photo. L&apos;application va redémarrer.
        /// </summary>
        public static string VeldeLiaMeasureSummaryPage_SnackbarError_NeedCameraAuthorization {
            get {
                return ResourceManager.GetString("VeldeLiaMeasureSummaryPage_SnackbarError_NeedCameraAuthorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez autoriser l&apos;accès à votre galerie photo. L&apos;application va redémarrer.
        /// </summary>
        public static string VeldeLiaMeasureSummaryPage_SnackbarError_NeedFilesAuthorization {
            get {
                return ResourceManager.GetString("VeldeLiaMeasureSummaryPage_SnackbarError_NeedFilesAuthorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le titre de votre mesure n’a pas été renseigné, l’envoi à OpenRadiation ne sera pas possible.
        /// </summary>
        public static string VeldeLiaSummaryPage_Snackbar_MeasureNoTitle {
            get {
                return ResourceManager.GetString("VeldeLiaSummaryPage_Snackbar_MeasureNoTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Intervention en cours.
        /// </summary>
        public static string RunningInterventionArea_Title_InterventionInProgress {
            get {
                return ResourceManager.GetString("RunningInterventionArea_Title_InterventionInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dose cumulée (µSv).
        /// </summary>
        public static string RunningInterventionArea_TitleDatas_CumulativeDose {
            get {
                return ResourceManager.GetString("RunningInterventionArea_TitleDatas_CumulativeDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée.
        /// </summary>
        public static string RunningInterventionArea_TitleDatas_Duration {
            get {
                return ResourceManager.GetString("RunningInterventionArea_TitleDatas_Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Opérateur.
        /// </summary>
        public static string RunningInterventionArea_TitleDatas_Operator {
            get {
                return ResourceManager.GetString("RunningInterventionArea_TitleDatas_Operator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Relevé temps réel (µSv/h).
        /// </summary>
        public static string RunningInterventionArea_TitleDatas_RealTimeDoseRate {
            get {
                return ResourceManager.GetString("RunningInterventionArea_TitleDatas_RealTimeDoseRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Capteur de la mesure.
        /// </summary>
        public static string RunningInterventionArea_TitleDatas_Sensor {
            get {
                return ResourceManager.GetString("RunningInterventionArea_TitleDatas_Sensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non.
        /// </summary>
        public static string SensorConnexionDialog_Button_Cancel {
            get {
                return ResourceManager.GetString("SensorConnexionDialog_Button_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion.
        /// </summary>
        public static string SensorConnexionDialog_Button_Connexion {
            get {
                return ResourceManager.GetString("SensorConnexionDialog_Button_Connexion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez vous vous connecter au capteur.
        /// </summary>
        public static string SensorConnexionDialog_Description_ConnectTo {
            get {
                return ResourceManager.GetString("SensorConnexionDialog_Description_ConnectTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bluetooth.
        /// </summary>
        public static string SensorConnexionDialog_SensorInformation_InBluetooth {
            get {
                return ResourceManager.GetString("SensorConnexionDialog_SensorInformation_InBluetooth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Filaire.
        /// </summary>
        public static string SensorConnexionDialog_SensorInformation_InUsb {
            get {
                return ResourceManager.GetString("SensorConnexionDialog_SensorInformation_InUsb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion à un capteur.
        /// </summary>
        public static string SensorConnexionDialog_Title_Connexion {
            get {
                return ResourceManager.GetString("SensorConnexionDialog_Title_Connexion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se déconnecter.
        /// </summary>
        public static string SensorPage_ActionButton_Disconnect {
            get {
                return ResourceManager.GetString("SensorPage_ActionButton_Disconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déconnecter.
        /// </summary>
        public static string SensorPage_DesktopButton_Disconnect {
            get {
                return ResourceManager.GetString("SensorPage_DesktopButton_Disconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le 23/09/2025.
        /// </summary>
        public static string SensorPage_DesktopInfoTitle_CalibrationDate {
            get {
                return ResourceManager.GetString("SensorPage_DesktopInfoTitle_CalibrationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à J&apos;accepte.
        /// </summary>
        public static string SensorPage_DialogButton_Accept {
            get {
                return ResourceManager.GetString("SensorPage_DialogButton_Accept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refuser.
        /// </summary>
        public static string SensorPage_DialogButton_Deny {
            get {
                return ResourceManager.GetString("SensorPage_DialogButton_Deny", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cette application utilise des données GPS pour géopositionner les mesures, même lorsqu&apos;elle est fermée ou non utilisée. Cela permet notamment de géolocaliser les mesures et d&apos;envoyer des alertes sur les zones de contrôle.
        ///Voulez vous autoriser cette application à collecter des données d&apos;arrière plan.
        /// </summary>
        public static string SensorPage_DialogTexte_CollectBacgroundDatas {
            get {
                return ResourceManager.GetString("SensorPage_DialogTexte_CollectBacgroundDatas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Permissions.
        /// </summary>
        public static string SensorPage_DialogTitle_Permissions {
            get {
                return ResourceManager.GetString("SensorPage_DialogTitle_Permissions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Capteur disponible.
        ///Technologie de connexion : .
        /// </summary>
        public static string SensorPage_FavoriteSensorState_SensorAvailable {
            get {
                return ResourceManager.GetString("SensorPage_FavoriteSensorState_SensorAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Capteur non disponible.
        /// </summary>
        public static string SensorPage_FavoriteSensorState_SensorUnavailable {
            get {
                return ResourceManager.GetString("SensorPage_FavoriteSensorState_SensorUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dernier capteur connecté.
        /// </summary>
        public static string SensorPage_FavoriteSensorTitle_LastConnected {
            get {
                return ResourceManager.GetString("SensorPage_FavoriteSensorTitle_LastConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion au capteur.
        /// </summary>
        public static string SensorPage_LastSensorConnectedCard_ConnectToSensor {
            get {
                return ResourceManager.GetString("SensorPage_LastSensorConnectedCard_ConnectToSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connectez vous au capteur pour réaliser une mesure.
        /// </summary>
        public static string SensorPage_SnackBar_NoSensorDetected {
            get {
                return ResourceManager.GetString("SensorPage_SnackBar_NoSensorDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Recherche.
        /// </summary>
        public static string SensorPage_Title_Search {
            get {
                return ResourceManager.GetString("SensorPage_Title_Search", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il n&apos;y a pass les données minimum nécessaires pour réaliser une mesure, c&apos;est le mode vérification.
        /// </summary>
        public static string SensorPageDesktop_Toast_NoDataVerifyMode {
            get {
                return ResourceManager.GetString("SensorPageDesktop_Toast_NoDataVerifyMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les deux appareils communiquant peuvent transmettre les informations de radioactivité mesurées
        ///
        ///    ///    /// Le capteur est disponible pour le relevé en direct de la dose cosmique à bord des avions.
        /// </summary>
        public static string SensorPageView_InformativeText_AvailableOnVallatraWeb {
            get {
                return ResourceManager.GetString("SensorPageView_InformativeText_AvailableOnVallatraWeb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les deux appareils communiquant peuvent LIRE les informations de radioactivité mesurées
        ///
        ///    ///    /// Le capteur n&apos;est pas disponible pour le relevé en direct de la dose cosmique à bord des avions.
        /// </summary>
        public static string SensorPageView_InformativeText_UnavailableOnVallatraWeb {
            get {
                return ResourceManager.GetString("SensorPageView_InformativeText_UnavailableOnVallatraWeb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Problème de connexion au capteur.
        /// </summary>
        public static string SensorsPage_ConnexionError_Message {
            get {
                return ResourceManager.GetString("SensorsPage_ConnexionError_Message", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Découvrir nos produits.
        /// </summary>
        public static string SensorsPage_Marketing_Discover_Button {
            get {
                return ResourceManager.GetString("SensorsPage_Marketing_Discover_Button", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veldelia n&apos;a trouvé aucun capteur. Vous pouvez en acquérir sur notre site web.
        /// </summary>
        public static string SensorsPage_Marketing_Products_Text {
            get {
                return ResourceManager.GetString("SensorsPage_Marketing_Products_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun capteur détecté.
        /// </summary>
        public static string SensorsPage_Marketing_Products_Title {
            get {
                return ResourceManager.GetString("SensorsPage_Marketing_Products_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le bluetooth n&apos;est pas activé.
        /// </summary>
        public static string SensorsPage_NeedBluetoothActivation {
            get {
                return ResourceManager.GetString("SensorsPage_NeedBluetoothActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez autoriser l&apos;accès au bluetooth pour utiliser un capteur. Rendez vous dans les paramètres pour autoriser.
        /// </summary>
        public static string SensorsPage_NeedBluetoothAuthorization {
            get {
                return ResourceManager.GetString("SensorsPage_NeedBluetoothAuthorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour pouvoir communiquer avec le capteur, vous devez autoriser l&apos;accès au bluetooth et activer le bluetooth. Pour cela allez dans les paramètres autoriser l&apos;accès au bluetooth et activez le.
        /// </summary>
        public static string SensorsPage_NeedBluetoothAuthorizationAndActivation {
            get {
                return ResourceManager.GetString("SensorsPage_NeedBluetoothAuthorizationAndActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez autoriser la localisation et la proximité pour communiquer avec le capteur.
        /// </summary>
        public static string SensorsPage_NeedLocalicationAndProximityAuthorization {
            get {
                return ResourceManager.GetString("SensorsPage_NeedLocalicationAndProximityAuthorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez autoriser l&apos;accès au appareils à proximité. L&apos;application va redémarrer.
        /// </summary>
        public static string SensorsPage_NeedNearbyDevicesAuthorization {
            get {
                return ResourceManager.GetString("SensorsPage_NeedNearbyDevicesAuthorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rechercher les capteurs.
        /// </summary>
        public static string SensorsPage_Search_Sensors {
            get {
                return ResourceManager.GetString("SensorsPage_Search_Sensors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mis en service le : .
        /// </summary>
        public static string SensorsPage_Title_CalibrationDate {
            get {
                return ResourceManager.GetString("SensorsPage_Title_CalibrationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non.
        /// </summary>
        public static string SharedDatasParametersPage_No {
            get {
                return ResourceManager.GetString("SharedDatasParametersPage_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Partage anonyme des mesures au ministère.
        /// </summary>
        public static string SharedDatasParametersPage_Subtitle {
            get {
                return ResourceManager.GetString("SharedDatasParametersPage_Subtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui.
        /// </summary>
        public static string SharedDatasParametersPage_Yes {
            get {
                return ResourceManager.GetString("SharedDatasParametersPage_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Démarrer une intervention.
        /// </summary>
        public static string StartInterventionArea_Title_StartIntervention {
            get {
                return ResourceManager.GetString("StartInterventionArea_Title_StartIntervention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commencer une mesure.
        /// </summary>
        public static string StartMeasureArea_Title_NewMeasure {
            get {
                return ResourceManager.GetString("StartMeasureArea_Title_NewMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelle mesure à terre de dose cosmique.
        /// </summary>
        public static string StartMeasureArea_Title_NewMeasureOnGround {
            get {
                return ResourceManager.GetString("StartMeasureArea_Title_NewMeasureOnGround", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelle mesure à bord du vol de dose cosmique.
        /// </summary>
        public static string StartMeasureArea_Title_NewMeasureOnPlane {
            get {
                return ResourceManager.GetString("StartMeasureArea_Title_NewMeasureOnPlane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string StopInterventionDialog_Button_Cancel {
            get {
                return ResourceManager.GetString("StopInterventionDialog_Button_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valider.
        /// </summary>
        public static string StopInterventionDialog_Button_Validate {
            get {
                return ResourceManager.GetString("StopInterventionDialog_Button_Validate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez vous arrêter votre intervention ?.
        /// </summary>
        public static string StopInterventionDialog_Question_StopIntervention {
            get {
                return ResourceManager.GetString("StopInterventionDialog_Question_StopIntervention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string SummaryInterventionPage_Button_Cancel {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_Button_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valider.
        /// </summary>
        public static string SummaryInterventionPage_Button_Validate {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_Button_Validate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Intervention envoyée vers VallatraWeb.
        /// </summary>
        public static string SummaryInterventionPage_ResponseOkVallatraWeb {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_ResponseOkVallatraWeb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résumé de l&apos;intervention.
        /// </summary>
        public static string SummaryInterventionPage_Title_EndIntervention {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_Title_EndIntervention", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire.
        /// </summary>
        public static string SummaryInterventionPage_TitleData_Comment {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dose cumulée (µSv).
        /// </summary>
        public static string SummaryInterventionPage_TitleData_CumulativeDose {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_CumulativeDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée.
        /// </summary>
        public static string SummaryInterventionPage_TitleData_Duration {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de fin.
        /// </summary>
        public static string SummaryInterventionPage_TitleData_EndTime {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_EndTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date d&apos;intervention.
        /// </summary>
        public static string SummaryInterventionPage_TitleData_InterventionDate {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_InterventionDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Optionnel.
        /// </summary>
        public static string SummaryInterventionPage_TitleData_optionnal {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_optionnal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heure de début.
        /// </summary>
        public static string SummaryInterventionPage_TitleData_StartHour {
            get {
                return ResourceManager.GetString("SummaryInterventionPage_TitleData_StartHour", resourceCulture);
            }
        }
    }
}

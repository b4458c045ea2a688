namespace VeldeLia.Resources.Strings {
    /// <summary>
    ///   Classe de ressource fortement typée, destinée à la recherche des chaînes localisées, etc.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppRes() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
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
        
        /// <summary>
        ///   Recherche une chaîne localisée pour le bouton de retour.
        /// </summary>
        public static string MeasureSettingsPage_DesktopButton_Back {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_DesktopButton_Back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Écran d&apos;actions sur des mesures Vallatra.
        /// </summary>
        public static string MeasureDetailsPage_DesktopPageTitle_MeasureDetails {
            get {
                return ResourceManager.GetString("MeasureDetailsPage_DesktopPageTitle_MeasureDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer la mesure.
        /// </summary>
        public static string MeasureDetailPage_Button_Delete {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Button_Delete", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Envoyer la mesure sur OpenRadiation.
        /// </summary>
        public static string MeasureDetailPage_Button_SendMeasure {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Button_SendMeasure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La mesure a déjà été envoyée sur Open Radiation. Attention, de nouveaux envois indiqueront plusieurs fois une même mesure.
        /// </summary>
        public static string MeasureDetailPage_Badge_MeasureSend {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Badge_MeasureSend", resourceCulture);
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
        ///   Recherche une chaîne localisée pour le titre de l&apos;évolution du débit de dose.
        /// </summary>
        public static string OpenRadiationDetailPage_DataTitle_DoseRateEvolution {
            get {
                return ResourceManager.GetString("OpenRadiationDetailPage_DataTitle_DoseRateEvolution", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Service.
        /// </summary>
        public static string MeasureSummaryPage_InformationTitle_Sensor {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_Sensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de la mesure.
        /// </summary>
        public static string MeasureSummaryPage_InformationTitle_MeasureDate {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_MeasureDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Heure de début.
        /// </summary>
        public static string MeasureSummaryPage_InformationTitle_StartHour {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_StartHour", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Nombre de mesure.
        /// </summary>
        public static string MeasureSummaryPage_InformationTitle_NumberOfMeasures {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_NumberOfMeasures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée minimale.
        /// </summary>
        public static string MeasureSummaryPage_InformationTitle_MinimalDuration {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_InformationTitle_MinimalDuration", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Débit de comptage.
        /// </summary>
        public static string MeasureSummaryPage_DataTitle_CountRate {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_DataTitle_CountRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Débit de dose.
        /// </summary>
        public static string MeasureSummaryPage_DataTitle_DoseRate {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_DataTitle_DoseRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tag(s).
        /// </summary>
        public static string MeasureSummaryPage_DataTitle_Tags {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_DataTitle_Tags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dose mesurée.
        /// </summary>
        public static string MeasureSummaryPage_Title_MeasuredDose {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_MeasuredDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Dose du mois.
        /// </summary>
        public static string MeasureSummaryPage_Title_MonthlyDose {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Title_MonthlyDose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réglementation en zones radioactives : espace dédié à la radioprotection, il permet de visualiser rapidement son suivi d&apos;exposition aux rayonnements ionisants..
        /// </summary>
        public static string MeasureSummaryPageDesktop_Title_RegulationRadioactiveAreas {
            get {
                return ResourceManager.GetString("MeasureSummaryPageDesktop_Title_RegulationRadioactiveAreas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lieu de la mesure.
        /// </summary>
        public static string OpenRadiationSummaryPage_InfoTitle_MeasureEnvironment {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_InfoTitle_MeasureEnvironment", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Ville.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_City {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_City", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Intérieur.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_Inside {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_Inside", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sur la route.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_OnTheRoad {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_OnTheRoad", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Au sol.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_OnGround {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_OnGround", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à À 1m.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_AtOneMeter {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_AtOneMeter", resourceCulture);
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
        ///   Recherche une chaîne localisée semblable à Sec.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_NoRain {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_NoRain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pluie.
        /// </summary>
        public static string OpenRadiationSummaryPage_Button_Rain {
            get {
                return ResourceManager.GetString("OpenRadiationSummaryPage_Button_Rain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Oui.
        /// </summary>
        public static string MeasureSummaryPage_Answer_Yes {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Answer_Yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Non.
        /// </summary>
        public static string MeasureSummaryPage_Answer_No {
            get {
                return ResourceManager.GetString("MeasureSummaryPage_Answer_No", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoyé sur Open Radiation.
        /// </summary>
        public static string MeasureDetailPage_Answer_SentOpenRadiation {
            get {
                return ResourceManager.GetString("MeasureDetailPage_Answer_SentOpenRadiation", resourceCulture);
            }
        }
    }
}

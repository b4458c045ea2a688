namespace VeldeLia.Resources.Strings {
    /// <summary>
    ///   Classe de ressource fortement typée, pour la recherche de chaînes localisées, etc.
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
        ///   Recherche une chaîne localisée pour le bouton retour des pages desktop.
        /// </summary>
        public static string MeasureSettingsPage_DesktopButton_Back {
            get {
                return ResourceManager.GetString("MeasureSettingsPage_DesktopButton_Back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée pour la consigne de choix du serveur.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_ConsigneServer {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ConsigneServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée pour le titre de la liste des serveurs.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_ListOfServer {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ListOfServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée pour l'adresse du serveur.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_ServerAddress {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ServerAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée pour l'identifiant.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_Identifiant {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_Identifiant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée pour le mot de passe.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_Password {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_Password", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée pour le mot de passe oublié.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_ForgetPassword {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ForgetPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée indiquant l'appairage effectué.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_AppairedToVallatraWeb {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_AppairedToVallatraWeb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée pour l'activation de l'envoi des données du radiamètre.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_ActivateRadiameterSendDatas {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_ActivateRadiameterSendDatas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée pour le bouton de connexion.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_Connection {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_Connection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée pour le bouton de déconnexion.
        /// </summary>
        public static string PairingToVallatraWebParametersPageView_Disconnection {
            get {
                return ResourceManager.GetString("PairingToVallatraWebParametersPageView_Disconnection", resourceCulture);
            }
        }
    }
}

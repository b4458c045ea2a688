using System;
using System.Linq;
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Datas.VallatraWebDatas;
using VeldeLia.Resources.Strings;
using VeldeLia.Utils.Units;

namespace VeldeLia.Mobile.ViewModels.PagesViewModels.VeldeLiaMeasuresPagesViewModels;

/// <summary>
/// Classe représentant la PageViewModel de la page détails.
/// </summary>
public class VeldeLiaMeasureDetailPageViewModel : BaseViewModel
{
    #region Variables

    /// <summary>
    /// Mesure/Séquence en cours.
    /// </summary>
    private VeldeLiaMeasure _actualMeasure;
    
    //Licence du site VallatraWeb.
    private LicenceVallatraWeb licenceVallatraWeb;
    #endregion
    #region Constructor & Initialize

    /// <summary>
    /// Constructeur.
    /// </summary>
    /// <param name="measure">La mesure/Séquence en cours.</param>
    public VeldeLiaMeasureDetailPageViewModel(VeldeLiaMeasure measure)
    {
        _actualMeasure = measure;
        
        // MeasureColor must be set before SetMeasureAreaTitle runs, because the area title is
        // chosen by comparing against this color.
        MeasureColor = _actualMeasure.ColorCumulativeDose;
        SetDuration();
        SetMonthlyDose();
        SetMeasureAreaTitle();
    }

    #endregion

    #region MeasureInfo

    /// <summary>
    /// Affiche/Récupère le Titre
    /// </summary>
    public string MeasureTitle
    {
        get
        {
            return _actualMeasure.Title;
        }
    }

    /// <summary>
    /// Récupère le Capteur utilisé
    /// </summary>
    public string Sensor
    {
        get
        {
            return _actualMeasure.SensorName;
        }
    }

    /// <summary>
    /// Récupère la Date de la séquence
    /// </summary>
    public DateTime Date
    {
        get
        {
            return _actualMeasure.StartDate;
        }
    }

    /// <summary>
    /// Récupère la valeur pour la barre de progression.
    /// </summary>
    public double ProgressBarValue
    {
        get
        {
            return _actualMeasure.DoseBarProgress;
        }
    }

    /// <summary>
    /// Récupère le nombre de scan dans la séance
    /// </summary>
    public string Scan
    {
        get
        {
            return _actualMeasure.ScanInfo;
        }
    }

    /// <summary>
    /// Récpuèrele commentaire 
    /// </summary>
    public string Comment
    {
        get
        {
            return _actualMeasure.Comment;
        }
    }

    /// <summary>
    /// Récpuère l'image de la mesure
    /// </summary>
    public string ImagePath
    {
        get
        {
            return _actualMeasure.PicturePath;
        }
    }

    /// <summary>
    /// Récupère la durée de la séquence
    /// </summary>
    public string Duration
    {
        get => GetValue<string>();
        set => SetValue(value);
    }
    
    private void SetDuration()
    {
        // Only the Hours, Minutes and Seconds components are formatted, so whole days are not
        // shown: 90061 s gives "01h:01m:01s".
        var ts = TimeSpan.FromSeconds(_actualMeasure.Duration);
        Duration = String.Format("{0:D2}h:{1:D2}m:{2:D2}s", ts.Hours, ts.Minutes, ts.Seconds);
    }

    #endregion

    #region Measures

    /// <summary>
    /// Récupère la dose/s Moyenne
    /// </summary>
    public string CountRate
    {
        get
        {
            // Value and unit are computed again on every read by separate calls to the same
            // conversion.
            return _actualMeasure.AverageCountRate.SetCountRateUnity().Item1;
        }
    }

    /// <summary>
    /// Récupère l'unité cps
    /// </summary>
    public string CountRateUnity
    {
        get
        {
            return _actualMeasure.AverageCountRate.SetCountRateUnity().Item2;
        }
    }

    /// <summary>
    /// Récupère le débit de dose Moyen
    /// </summary>
    public string DoseRate 
    {
        get
        {
            return _actualMeasure.AverageDoseRate.SetDoseRateUnity().Item1;
        }
    }

    /// <summary>
    /// Récupère l'unité du débit de dose
    /// </summary>
    public string UnityDoseRate 
    {
        get
        {
            return _actualMeasure.AverageDoseRate.SetDoseRateUnity().Item2;
        }
    }

    /// <summary>
    /// Récupère la dose cumulé de la mesure
    /// </summary>
    public string CumulativeDose
    {
        get
        {
            return _actualMeasure.CumulativeDose.SetCumulativeDoseUnity().Item1;
        }
    }

    /// <summary>
    /// Récupère l'unité de la dose cumulé
    /// </summary>
    public string UnityCumulativeDose 
    {
        get
        {
            return _actualMeasure.CumulativeDose.SetCumulativeDoseUnity().Item2;
        }
    }

    /// <summary>
    /// Récupère la dose mensuelle
    /// </summary>
    public string MonthlyDose
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Récupère l'unité de la dose mensuelle
    /// </summary>
    public string UnityMonthlyDose
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Calcule et assigne la valeur de la dose mensuelle
    /// </summary>
    public void SetMonthlyDose()
    {
        // The monthly dose is derived from the average dose rate, not from the cumulative dose.
        double monthlyDose = MeasureComputer.CalculateMonthlyDose(_actualMeasure.AverageDoseRate);

        // The monthly dose uses the cumulative dose unit scaling. Item1 is the scaled value and
        // Item2 is its unit, and both come from the same conversion.
        MonthlyDose = monthlyDose.SetCumulativeDoseUnity().Item1;
        UnityMonthlyDose = monthlyDose.SetCumulativeDoseUnity().Item2;
        
        // IsVisibleMonthlyDose is computed rather than stored, so its change has to be raised by
        // hand for the view to read it again.
        OnPropertyChanged(nameof(IsVisibleMonthlyDose));
    }

    /// <summary>
    /// Vérifie si la dose mensuelle est visible ou non
    /// </summary>
    public bool IsVisibleMonthlyDose
    {
        get
        {
            // The visibility test uses the cumulative dose, not the monthly dose, and the bound is
            // inclusive: exactly 100000 still shows it.
            return _actualMeasure.CumulativeDose <= 100000;
        }
    }

    /// <summary>
    /// Indique la couleur du statut de la mesure en Question
    /// </summary>
    public string MeasureColor
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Titre de la zone correspondante à la mesure.
    /// </summary>
    public string MeasureAreaTitle
    {
        get => GetValue<string>();
        set => SetValue(value);
    }

    /// <summary>
    /// Détermine le message à afficher, sa couleur et son tableau associé selon la couleur de la mesure.
    /// </summary>
    private void SetMeasureAreaTitle()
    {
        //Blanc = Zone Non réglementé
        if (MeasureColor == CumulativeDoseColor.WHITE_COLOR)
        {
            // If MeasureColor matches none of these colors, MeasureAreaTitle is left unchanged.
            MeasureAreaTitle = AppRes.MeasureDetailPage_AreasOfRegulation_UnrestrictedArea;
        }
        //Bleu = Zone Contrôlé
        else if (MeasureColor == CumulativeDoseColor.BLUE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureDetailPage_AreasOfRegulation_ControlledArea;
        }
        //Vert = Zone Controlé verte
        else if (MeasureColor == CumulativeDoseColor.GREEN_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureDetailPage_AreasOfRegulation_GreenControlledArea;
        }
        //Jaune = Zone contrôlé jaune
        else if (MeasureColor == CumulativeDoseColor.YELLOW_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureDetailPage_AreasOfRegulation_YellowControlledArea;
        }
        //Orange = Orange
        else if (MeasureColor == CumulativeDoseColor.ORANGE_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureDetailPage_AreasOfRegulation_OrangeControlledArea;
        }
        //Rouge = Red
        else if (MeasureColor == CumulativeDoseColor.RED_COLOR)
        {
            MeasureAreaTitle = AppRes.MeasureDetailPage_AreasOfRegulation_RedControlledArea;
        }
        
    }

    #endregion
    
    #region VallatraWeb

    public bool SendToVallatraWebButtonVisibility
    {
        get
        {
            return !_actualMeasure.IsSend;
        }    
    }
    public bool IsActivateSendToVallatraWebButton
    {
        // The licence table is queried on every read. The button is enabled only when at least one
        // licence exists.
        get => LicenceVallatraWeb.Select().Any();
    }

    public double OpacitySendToVallatraWebButton
    {
        get
        {
            // This follows the same rule as IsActivateSendToVallatraWebButton: with no licence the
            // button is half transparent.
            var list = LicenceVallatraWeb.Select();
            if (!list.Any())
            {
                return 0.5;
            }
            return 1;  
        }   
    }

    public bool BadgeMeasureSendVisibility
    {
        get{
            return _actualMeasure.IsSend;
        }
    }

    public void UpdateVallatraWebArea()
    {
        var actualMeasureId = _actualMeasure.Index;
        // The measure is reloaded from storage by its Index, so IsSend reflects the saved state
        // after a send.
        _actualMeasure = new VeldeLiaMeasure().SelectById(actualMeasureId);
        // Only the two send-related properties are raised. Other bindings keep the values they
        // read from the previous instance.
        OnPropertyChanged(nameof(SendToVallatraWebButtonVisibility));
        OnPropertyChanged(nameof(BadgeMeasureSendVisibility));
    }

    public bool IsVallatraWebVisible
    {
        // This compares the first space-separated word of SensorName, exactly and
        // case-sensitively. An empty name gives an empty first word and returns false.
        get => _actualMeasure.SensorName.Split(" ")[0] == "VallatraStick";
    }

    #endregion

}

/*
 * Backs the desktop measures page. It loads stored measures of two kinds into one list, newest
 * first, and offers a select mode for deleting selected measures or sending them. It also runs
 * live measurements on one-second dispatcher timers. StartMeasure reads the measure type from
 * stored settings: a finite measure counts down, free time counts up, instant waits one second,
 * and the OpenRadiation type repeats sub-measures until the user stops it or a series limit is
 * reached. The tick handlers and the stop methods share timer, startValue and
 * totalDurationMeasure. Computed properties are refreshed by explicit OnPropertyChanged calls.
 */
using System.Collections.ObjectModel;
using VeldeLia.Datas.Measures;
using VeldeLia.Desktop.ViewModels.ComponentsViewModels.MeasuresPageComponentsViewModels;
using VeldeLia.Datas.VallatraWebDatas;
using VeldeLia.Resources.Strings;
using VeldeLia.Services;
using VeldeLia.Utils.Units;
using Application = Microsoft.Maui.Controls.Application;
using Color = Microsoft.Maui.Graphics.Color;
using Colors = Microsoft.Maui.Graphics.Colors;
using CommunityToolkit.Maui.Alerts;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Controls;


namespace VeldeLia.Desktop.ViewModels.PagesViewModels;


public class MeasuresPageDesktopViewModel : Mobile.ViewModels.BaseViewModel
{
	/// <summary>
	/// Per-second timer for the finite, free-time and OpenRadiation sub-measure loops. Each start
	/// creates a new timer and overwrites this field, so the stop methods only reach the most
	/// recent one.
	/// </summary>
	private IDispatcherTimer? timer;
	/// <summary>
	/// Second timer used only by an OpenRadiation series; it runs the overall series clock
	/// alongside the sub-measure timer.
	/// </summary>
	private IDispatcherTimer? durationTimer;
	/// <summary>
	/// Copied from the settings rows in StartMeasure; the last row returned by Select wins.
	/// </summary>
	private MeasureType measureType;
	private int measureTime;
	/// <summary>
	/// Seconds still remaining in a finite measure; DecreaseTimer counts it down to zero.
	/// </summary>
	private int duration;
	/// <summary>
	/// Elapsed seconds handed to MeasureService.EndMeasure and to UpdateDatasAverage. Several tick
	/// handlers write it.
	/// </summary>
	private int totalDurationMeasure;
	/// <summary>
	/// Elapsed counter shared by the free-time and OpenRadiation tick handlers.
	/// UpdateButtonSelection also reads it to recompute averages.
	/// </summary>
	private int startValue;
	/// <summary>
	/// Free-time cap of 14400 seconds, which is four hours.
	/// </summary>
	private const int MaxTimeMeasure = 4 * 60 * 60;

	
	// OPEN RADIATION MEASURE
	private int _openRadiationTimeMeasureDuration;
	/// <summary>
	/// Seconds elapsed in the whole OpenRadiation series. It is passed to EndOpenRadiationSerial
	/// when the series stops.
	/// </summary>
	private int _startOpenRadiationMeasureDuration;
	public bool IsVisibleOpenRadiationMeasureRunningArea
	{
		get => GetValue<bool>();
		set => SetValue(value); 
	} 
	public string SearchBarText
	{
		get => GetValue<string>();
		set => SetValue(value);
	}
	
	public bool IsVisibleClearEntryButton
	{
		get => GetValue<bool>();
		set => SetValue(value);
	}

	/// <summary>
	/// Raises the change again after SetValue, so bound views refresh even when the value is
	/// unchanged.
	/// </summary>
	public void UpdateClearEntryButtonVisibility(bool isVisible)
	{
		IsVisibleClearEntryButton = isVisible;
		OnPropertyChanged(nameof(IsVisibleClearEntryButton));
	}

	/// <summary>
	/// Derived from ListOfMeasures, so GetMeasures and DeleteSelectedMeasures have to raise this
	/// change themselves.
	/// </summary>
	public bool IsVisibleSearchBar => ListOfMeasures.Any();
	
	public bool IsSortedList
	{ 
		get => GetValue<bool>();
		// The two button colors are derived from this flag, so the setter notifies them as well.
		set
		{
			SetValue(value);
			OnPropertyChanged(nameof(SortedButtonColor));
			OnPropertyChanged(nameof(SortedButtonTextColor));
		}
	}
	
	/// <summary>
	/// Looks up colors in the first merged resource dictionary. When sorted, the background is blue
	/// with white text; otherwise the background is transparent with blue text.
	/// </summary>
	public Color SortedButtonColor => IsSortedList ? (Color?)Application.Current!.Resources.MergedDictionaries.First()["VallatraBlue"] : Colors.Transparent;
	public Color SortedButtonTextColor => IsSortedList ? Colors.White : (Color?)Application.Current!.Resources.MergedDictionaries.First()["VallatraBlue"];
	public bool IsVisibleSortedButton => ListOfMeasures.Any();


	/// <summary>
	/// Warns from 25 to 49 measures with the count, for example "30" of 50, and shows a red warning
	/// at exactly 50. Any other count, including above 50, clears the text and image but leaves
	/// InformationColor as it was.
	/// </summary>
	public void SetInformationMessage()
	{
		var count = ListOfMeasures.Count;
		if (count >= 
		    25 &&
		    count < 50)
		{
			InformationText = AppRes.MeasurePage_Information_HaveCarriedOut 
			                  + ListOfMeasures.Count.ToString() 
			                  +AppRes.MeasurePage_Information_OutOf50Measurement;
			InformationColor = (Color?)Application.Current!.Resources.MergedDictionaries.First()["DarkGray500"];
			InformationImage = "info.png";
		}
		else if(ListOfMeasures.Count() == 50)
		{
			InformationText = AppRes.MeasurePage_Information_Reached50Measures;
			InformationColor = (Color?)Application.Current!.Resources.MergedDictionaries.First()["VallatraRed"];
			InformationImage = "info_red.png";
		}
		else
		{
			InformationText = "";
			InformationImage = "";
		}
	}
	
	public string? InformationText
	{
		get => GetValue<string>();
		set => SetValue(value);
	}

	public Color? InformationColor
	{
		get => GetValue<Color>();
		set => SetValue(value);
	}

	public string? InformationImage
	{
		get => GetValue<string>();
		set => SetValue(value);
	}
	/// <summary>
	/// Plain property with no change notification of its own; only ActivateSelectButton and
	/// DesactivateSelectButton change it, and they raise it along with the opacity.
	/// </summary>
	public bool IsEnableButtonSelect { get; private set; }

	/// <summary>
	/// The select button is fully opaque when enabled and dimmed to half opacity when disabled.
	/// </summary>
	public double OpacityButtonSelect => (IsEnableButtonSelect) ? 1f : 0.5f;

	private void ActivateSelectButton()
	{
		IsEnableButtonSelect = true;
		OnPropertyChanged(nameof(IsEnableButtonSelect));
		OnPropertyChanged(nameof(OpacityButtonSelect));
	}
	private void DesactivateSelectButton()
	{
		IsEnableButtonSelect = false;
		OnPropertyChanged(nameof(IsEnableButtonSelect));
		OnPropertyChanged(nameof(OpacityButtonSelect));
	}

	public string SelectionButtonText => IsSelectionRunning
		? AppRes.MeasurePage_Button_Cancel
		: AppRes.MeasurePage_Button_Select;
	public bool IsVisibleSelectButton => ListOfMeasures.Any();

	public bool IsSelectionRunning
	{
		get => GetValue<bool>();
		set => SetValue(value);
	}

	/// <summary>
	/// Reloads the list with a selection-icon opacity of 0.1, so every row shows its faint
	/// selection marker.
	/// </summary>
	private void StartSelection()
	{
		IsSelectionRunning = true;
		OnPropertyChanged(nameof(SelectionButtonText));
		GetMeasures(0.1);
	}

	/// <summary>
	/// Resets every selection flag, hides the action and send buttons, and reloads the list with
	/// the icons hidden (opacity 0).
	/// </summary>
	public void StopSelection()
	{
		IsSelectionRunning = false;
		OnPropertyChanged(nameof(SelectionButtonText));
		AreVisibleActionsButtons = false;
		IsVisibleButtonSendToVallatraWeb = false;
		SelectedMeasures.Clear();
		IsCheckedSelectAll = false;
		GetMeasures();
	}

	public void StartStopSelection()
	{
		if (IsSelectionRunning)
		{
			StopSelection();
		}
		else
		{
			StartSelection();
		}
	}
	
	/// <summary>
	/// Runs in order: load measures, enable select, default to dose rate, and default to the ground
	/// OpenRadiation choice. UpdateButtonSelection reads settings and the session, so both must be
	/// available at construction.
	/// </summary>
	public MeasuresPageDesktopViewModel()
	{
		GetMeasures();
		ActivateSelectButton();
		IsVisibleRealTimeDatasArea = false;
		UpdateButtonSelection(true);
		IsVisibleNewMeasureArea = false;
		SetOpenRadiationMeasurePage();
		SetRealTimeDatasTitle();
		UpdateOpenRadiationButtonSelection(true);
	}

	/// <summary>
	/// Shared instance, built once when the type is first used.
	/// </summary>
	public static MeasuresPageDesktopViewModel Instance { get; } = new MeasuresPageDesktopViewModel();

	public ObservableCollection<Measure> ListOfMeasures
	{
		get => GetValue<ObservableCollection<Measure>>();
		set => SetValue(value);
	}

	/// <summary>
	/// Plain field with no change notification. Contains and Remove in SelectItem depend on how
	/// Measure compares for equality.
	/// </summary>
	public ObservableCollection<Measure> SelectedMeasures = new ObservableCollection<Measure>();

	/// <summary>
	/// Builds the list from both stores, then replaces it with a copy sorted by StartDate, newest
	/// first. A second pass stamps each item's selection opacity (0 hides the marker, 0.1 in select
	/// mode) and its type icon.
	/// </summary>
	public void GetMeasures(double selectionOpacity = 0)
	{
		ListOfMeasures = new ObservableCollection<Measure>(new VeldeLiaMeasure().Select());
		foreach (OpenRadiationSerialMeasure OpenRadiationMeasureSerial in new OpenRadiationSerialMeasure().Select())
		{
			ListOfMeasures.Add(OpenRadiationMeasureSerial);
		}
		
		ListOfMeasures = new ObservableCollection<Measure>(ListOfMeasures.OrderByDescending(measure => measure.StartDate));
		
		foreach (Measure measure in ListOfMeasures)
		{
			measure.SelectionIconOpacity = selectionOpacity;
			// Serial OpenRadiation measures get the cosmic-on-air logo or the OpenRadiation logo;
			// all other measures get no icon.
			if (measure is OpenRadiationSerialMeasure openRadiationMeasureSerial)
			{
				if (openRadiationMeasureSerial.IsCosmicOnAirMeasure)
				{
					measure.MeasureTypeIcon = "cosmic_on_air_logo.png";
				}
				else
				{
					measure.MeasureTypeIcon = "openradiation_logo.png";
				}
			}
			else
			{
				measure.MeasureTypeIcon = "";
			}
		}
		SetInformationMessage();
		OnPropertyChanged(nameof(IsVisibleSearchBar));
		OnPropertyChanged(nameof(IsVisibleSelectButton));
		OnPropertyChanged(nameof(IsVisibleSortedButton));
	}


	public void SelectItem(Measure measure)
	{
		// Tapping an item toggles it in or out of the selection.
		if (SelectedMeasures.Contains(measure))
		{
			SelectedMeasures.Remove(measure);
		}
		else
		{
			SelectedMeasures.Add(measure);
		}

		if (SelectedMeasures.Any())
		{
			AreVisibleActionsButtons = true;
			// The send button needs at least one licence row and visible action buttons. In the
			// empty branch below, the same expression always evaluates to false.
			IsVisibleButtonSendToVallatraWeb = LicenceVallatraWeb.Select().Any() && AreVisibleActionsButtons;
		}
		else
		{
			AreVisibleActionsButtons = false;
			IsVisibleButtonSendToVallatraWeb = LicenceVallatraWeb.Select().Any() && AreVisibleActionsButtons;
		}

		// When the selection holds exactly one fewer item than the list, for example 9 of 10,
		// select-all is unchecked.
		if (SelectedMeasures.Count == ListOfMeasures.Count - 1)
		{
			IsCheckedSelectAll = false;
		}
	}

	public bool IsCheckedSelectAll
	{
		get => GetValue<bool>();
		set => SetValue(value);
	}

	public bool AreVisibleActionsButtons
	{
		get => GetValue<bool>();
		set => SetValue(value);
	}

	/// <summary>
	/// Measures that are not VeldeLiaMeasure are cast to OpenRadiationSerialMeasure. Their child
	/// OpenRadiationMeasure rows, matched by the serial's Index, are deleted before the serial
	/// itself.
	/// </summary>
	public void DeleteSelectedMeasures()
	{
		foreach (Measure measure in SelectedMeasures)
		{
			if (measure is VeldeLiaMeasure veldeLiaMeasure)
			{
				veldeLiaMeasure.Delete();
			}
			else
			{
				OpenRadiationSerialMeasure openRadiationMeasureSerial = (OpenRadiationSerialMeasure)measure;
				foreach (OpenRadiationMeasure openRadiationMeasure in new OpenRadiationMeasure().SelectBySerialMeasureId(openRadiationMeasureSerial.Index))
				{
					openRadiationMeasure.Delete();
				}
				openRadiationMeasureSerial.Delete();
			}
		}
		
		// The selection is cleared only after the loop, because changing the collection while
		// foreach walks it would throw.
		SelectedMeasures.Clear();
		StopSelection();
		SetInformationMessage();
		OnPropertyChanged(nameof(IsVisibleSearchBar));
		OnPropertyChanged(nameof(IsVisibleSelectButton));
		OnPropertyChanged(nameof(IsVisibleSortedButton));
	}


	public string? RealTimeDatasTitle
	{
		get => GetValue<string>();
		set => SetValue(value);
	}

	/// <summary>
	/// Reads settings and session state on every get. UpdateRealTimeDatasOpenRadiation raises it.
	/// </summary>
	public bool IsVisibleOpenRadiationAverageTitle =>
		new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE
		&& GlobalSession.Instance.IsMeasureStarted;
	/// <summary>
	/// Shows an average title only while an OpenRadiation measure is running; otherwise it shows
	/// the real-time reading title.
	/// </summary>
	public void SetRealTimeDatasTitle()
	{
		if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE
		    && GlobalSession.Instance.IsMeasureStarted)    
		{
			RealTimeDatasTitle = IsSelectedButtonCountRate
				? AppRes.OpenRadiationMeasureRunning_Info_AverageCountRate
				: AppRes.OpenRadiationMeasureRunning_Info_AverageDoseRate;
		}
		else
		{
			RealTimeDatasTitle = AppRes.RealTimeDatas_Title_RealTimeReading;
		}
	}

	public bool IsSelectedButtonCountRate
	{
		get => GetValue<bool>();
		set => SetValue(value);
	}

	/// <summary>
	/// A selected rate button is dark gray with white text and no shadow. An unselected one is
	/// white with dark gray text and a shadow.
	/// </summary>
	public Color? ButtonCountRateColor => IsSelectedButtonCountRate
		? (Color?)Application.Current!.Resources.MergedDictionaries.First()["DarkGray500"]
		: Colors.White;

	public Color? ButtonCountRateTextColor => IsSelectedButtonCountRate 
		? Colors.White
		: (Color?)Application.Current!.Resources.MergedDictionaries.First()["DarkGray500"];

	public Shadow? ButtonCountRateShadow => IsSelectedButtonCountRate
		? (Shadow?)Application.Current!.Resources.MergedDictionaries.First()["NoShadow"]
		: (Shadow?)Application.Current!.Resources.MergedDictionaries.First()["ButtonShadow"];

	private void UpdateCountRateButton()
	{
		OnPropertyChanged(nameof(ButtonCountRateColor));
		OnPropertyChanged(nameof(ButtonCountRateTextColor));
		OnPropertyChanged(nameof(ButtonCountRateShadow));
	}

	public bool IsSelectedButtonDoseRate
	{
		get => GetValue<bool>();
		set => SetValue(value); 
	}

	public Color ButtonDoseRateColor => IsSelectedButtonDoseRate
		? (Color?)Application.Current!.Resources.MergedDictionaries.First()["DarkGray500"]
		: Colors.White;

	public Color ButtonDoseRateTextColor => IsSelectedButtonDoseRate
		? Colors.White
		: (Color?)Application.Current!.Resources.MergedDictionaries.First()["DarkGray500"];

	public Shadow ButtonDoseRateShadow => IsSelectedButtonDoseRate
		? (Shadow?)Application.Current!.Resources.MergedDictionaries.First()["NoShadow"]
		: (Shadow?)Application.Current!.Resources.MergedDictionaries.First()["ButtonShadow"];

	private void UpdateDoseRateButton()
	{
		OnPropertyChanged(nameof(ButtonDoseRateColor));
		OnPropertyChanged(nameof(ButtonDoseRateTextColor));
		OnPropertyChanged(nameof(ButtonDoseRateShadow));
	}
	
	public string? DatasValue
	{
		get => GetValue<string>();
		set => SetValue(value);
	}
	
	public string? DatasUnity
	{
		get => GetValue<string>();
		set => SetValue(value);
	}

	/// <summary>
	/// Rounds the live sensor value to two decimals, for example 0.1234 to 0.12, then splits it
	/// into the display value and unit. It does nothing without a sensor or when neither rate
	/// button is selected.
	/// </summary>
	public void UpdateDatasUnity()
	{
		if (GlobalSession.Instance.Sensor != null)
		{
			double displayValue;
			
			if (IsSelectedButtonCountRate)
			{
				displayValue = Math.Round((double)GlobalSession.Instance.Sensor?.CountRate!, 2);
				
				DatasValue = displayValue.SetCountRateUnity().Item1;
				DatasUnity = displayValue.SetCountRateUnity().Item2;
			}
			else if (IsSelectedButtonDoseRate)
			{
				displayValue = Math.Round((double)GlobalSession.Instance.Sensor?.DoseRate!, 2);
				
				DatasValue = displayValue.SetDoseRateUnity().Item1;
				DatasUnity = displayValue.SetDoseRateUnity().Item2;
			}
		}
	}
	
	/// <summary>
	/// Keeps the two rate flags mutually exclusive, then refreshes the buttons and the live value.
	/// It then recomputes the averages for the running measure type: OpenRadiation uses startValue,
	/// finite uses totalDurationMeasure, and free time uses startValue. Instant and stopped
	/// OpenRadiation measures get no recompute.
	/// </summary>
	public void UpdateButtonSelection(bool isSelectedDoseRate)
	{
		if (isSelectedDoseRate)
		{
			IsSelectedButtonCountRate = false;
			IsSelectedButtonDoseRate = true;
		}
		else
		{
			IsSelectedButtonCountRate = true;
			IsSelectedButtonDoseRate = false;
		}
		UpdateCountRateButton();
		UpdateDoseRateButton();
		UpdateDatasUnity();
		if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE &&
		    GlobalSession.Instance.IsMeasureStarted)
		{
			UpdateDoseRateAverageOrCountRateVisibility(startValue);
		}
		else if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.FINITE_MEASURE)
		{
			UpdateDatasAverage(totalDurationMeasure);
		}
		else if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.FREE_TIME_MEASURE)
		{
			UpdateDatasAverage(startValue);
		}
	}

	public bool IsVisibleRealTimeDatasArea
	{
		get => GetValue<bool>();
		set => SetValue(value);
	}

	/// <summary>
	/// In time mode this is the sub-measure length in minutes; otherwise it is the target number of
	/// counts.
	/// </summary>
	public int DurationOpenRadiationMeasure => new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime
			? new MeasureSettings().SelectFirst().OpenRadiationMeasureTime
			: new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts;


	public string UnityDurationOpenRadiationMeasure => new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime
			? " mn"
			: AppRes.OpenRadiationMeasureRunning_Unity_Counts;

	/// <summary>
	/// Ground selection shows the OpenRadiation image; otherwise it shows the cosmic-on-air logo.
	/// </summary>
	public string ImageMeasureType => (IsSelectedButtonOpenRadiationGroundMeasure)
		? ("logo_openradiation_desktop.jpg")
		: ("cosmic_on_air_logo.png");

	/// <summary>
	/// Series limit in hours: IncreaseDurationTimer multiplies it by 3600 to compare with elapsed
	/// seconds.
	/// </summary>
	public int MaxDurationOpenRadiationMeasure => new MeasureSettings().SelectFirst().OpenRadiationMeasureSerieMaxDuration;

	public DateTime OpenRadiationMeasureStartDate
	{
		get => GetValue<DateTime>();
		set => SetValue(value); 
	} 
	public bool IsVisibleNumberOfMeasure
	{
		get => GetValue<bool>();
		set => SetValue(value); 
	} 
	
	public bool IsVisibleFirstMeasure 
	{
		get => GetValue<bool>();
		set => SetValue(value); 
	} 
	
	public int NumberOfMeasures
	{
		get => GetValue<int>();
		set => SetValue(value); 
	}

	public string LastMeasuredValue
	{
		get => GetValue<string>();
		set => SetValue(value);
	}

	public ObservableCollection<OpenRadiationMeasure> ListOfMeasuresOpenRadiation
	{
		get => GetValue<ObservableCollection<OpenRadiationMeasure>>();
		set => SetValue(value);
	}

	public string CumulativeDoseMeasureInProgressValue
	{
		get => GetValue<string>();
		set => SetValue(value);
	}


	public string? AverageMeasureInProgressTitle
	{
		get => GetValue<string>();
		set => SetValue(value);
	}

	public string AverageMeasureInProgressValue
	{
		get => GetValue<string>();
		set => SetValue(value);
	}

	public string AverageCountRateMeasureInProgressValue
	{
		get => GetValue<string>();
		set => SetValue(value);
	}
	public string AverageDoseRateMeasureInProgressValue
	{
		get => GetValue<string>();
		set => SetValue(value);
	}
	
	/// <summary>
	/// Averages the MeasureService count-rate and dose-rate lists over the given seconds, and
	/// displays only the selected one. An empty list shows a fixed zero text instead. The
	/// cumulative dose is derived from the dose-rate average and the same duration.
	/// </summary>
	public void UpdateDatasAverage(int duration)
	{
		double countRateAverage = MeasureComputer.Instance
			.CalculateCountRateAverage(MeasureService.Instance.ListOfCountRate, duration);
		double doseRateAverage = MeasureComputer.Instance
			.CalculateDoseRateAverage(MeasureService.Instance.ListOfDoseRate, duration);


		if (IsSelectedButtonCountRate)
		{
			AverageMeasureInProgressTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageCountRate;
			AverageMeasureInProgressValue = (MeasureService.Instance.ListOfCountRate.Count==0)
				? "0.00 cps"
				: $"{countRateAverage.SetCountRateUnity().Item1} {countRateAverage.SetCountRateUnity().Item2}";
		}
		if (IsSelectedButtonDoseRate)
		{
			AverageMeasureInProgressTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageDoseRate;
			AverageMeasureInProgressValue = (MeasureService.Instance.ListOfDoseRate.Count == 0)
				? "0.00 µSv/h"
				: $"{doseRateAverage.SetDoseRateUnity().Item1} {doseRateAverage.SetDoseRateUnity().Item2}";
		}
		
		CumulativeDoseMeasureInProgressValue = MeasureService.Instance.ListOfDoseRate.Count == 0 
			? "0.00 µSv" 
			: $"{MeasureComputer.Instance.CalculateCumulativeDoseAverage(doseRateAverage, duration).SetCumulativeDoseUnity().Item1} {MeasureComputer.Instance.CalculateCumulativeDoseAverage(doseRateAverage, duration).SetCumulativeDoseUnity().Item2}";
	}

	/// <summary>
	/// Same averaging as UpdateDatasAverage, but over the OpenRadiation service lists, and written
	/// into the main real-time display. An empty list shows "--,--" with the default unit.
	/// </summary>
	public void UpdateDoseRateAverageOrCountRateVisibility(int duration)
	{
		double countRateAverage = MeasureComputer.Instance
			.CalculateCountRateAverage(OpenRadiationMeasureService.Instance.ListOfCountRate, duration);
		double doseRateAverage = MeasureComputer.Instance
			.CalculateDoseRateAverage(OpenRadiationMeasureService.Instance.ListOfDoseRate, duration);
		
		if (IsSelectedButtonCountRate)
		{
			 RealTimeDatasTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageCountRate;
			 DatasValue = (OpenRadiationMeasureService.Instance.ListOfCountRate.Count==0)
			    ? "--,--"
			    : $"{countRateAverage.SetCountRateUnity().Item1}";
			 DatasUnity = (OpenRadiationMeasureService.Instance.ListOfCountRate.Count==0)
			    ? "cps"
			    : $"{countRateAverage.SetCountRateUnity().Item2}";
		}
		
		if (IsSelectedButtonDoseRate)
		{
			RealTimeDatasTitle = AppRes.OpenRadiationMeasureRunning_Info_AverageDoseRate;
			 DatasValue = (OpenRadiationMeasureService.Instance.ListOfDoseRate.Count == 0)
			    ? "--,--"
			    : $"{doseRateAverage.SetDoseRateUnity().Item1}";
			 DatasUnity = (OpenRadiationMeasureService.Instance.ListOfDoseRate.Count == 0)
				 ? "µSv/h"
				    : $"{doseRateAverage.SetDoseRateUnity().Item2}";
		}
	}

	/// <summary>
	/// Writes the instantaneous sensor values into the Average properties under non-average titles.
	/// The sensor must be present, because casting a null rate to double throws.
	/// </summary>
	public void UpdateRealTimeDatasOpenRadiation()
	{
		if (IsSelectedButtonCountRate)
		{
			AverageMeasureInProgressTitle = AppRes.OpenRadiationMeasureRunning_Info_CountRate;
			AverageMeasureInProgressValue = $"{Math.Round((double)GlobalSession.Instance.Sensor?.CountRate!, 2).SetCountRateUnity().Item1} {Math.Round((double)GlobalSession.Instance.Sensor?.CountRate!, 2).SetCountRateUnity().Item2}";
		}
		if (IsSelectedButtonDoseRate)
		{
			AverageMeasureInProgressTitle = AppRes.OpenRadiationMeasureRunning_Info_DoseRate;
			AverageMeasureInProgressValue = $"{Math.Round((double)GlobalSession.Instance.Sensor?.DoseRate!, 2).SetDoseRateUnity().Item1} {Math.Round((double)GlobalSession.Instance.Sensor?.DoseRate!, 2).SetDoseRateUnity().Item2}";
		}
		OnPropertyChanged(nameof(IsVisibleOpenRadiationAverageTitle));
	}

	/// <summary>
	/// These properties read settings on every get, so they are raised here when a series starts.
	/// </summary>
	private void UpdateOpenRadiationMeasureRunningArea()
	{
		OnPropertyChanged(nameof(DurationOpenRadiationMeasure));
		OnPropertyChanged(nameof(UnityDurationOpenRadiationMeasure));
		OnPropertyChanged(nameof(MaxDurationOpenRadiationMeasure));
		OnPropertyChanged(nameof(ProgressBarMinimum));
		OnPropertyChanged(nameof(ProgressBarMaximum));
		OnPropertyChanged(nameof(ImageMeasureType));
	}
	
	/// <summary>
	/// Refuses to start once 50 or more measures exist and opens the count dialog instead.
	/// Otherwise it starts the matching service, resets the clock, leaves select mode, locks the
	/// select button and dispatches on the stored type.
	/// </summary>
	public async Task StartMeasure()
	{
		if (ListOfMeasures.Count < 50)
		{
			if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE)
			{
				OpenRadiationMeasureService.Instance.StartMeasure();
				// Shows the empty-list placeholders before the first tick arrives.
				UpdateDoseRateAverageOrCountRateVisibility(0);
			}
			else
			{
				MeasureService.Instance.StartMeasure();
			}

			IsVisibleRealTimeDatasArea = true;
			IsVisibleNewMeasureArea = false;
			UpdateTimerValue(0);
			StopSelection();
			DesactivateSelectButton();
			foreach (MeasureSettings measureSetting in new MeasureSettings().Select())
			{
				measureType = measureSetting.MeasureType;
				measureTime = measureSetting.MeasureTime;
			}

			// Exactly one of the two running areas is shown, depending on the type.
			IsVisibleMeasureRunningArea = measureType != MeasureType.OPENRADIATION_MEASURE;
			IsVisibleOpenRadiationMeasureRunningArea = measureType == MeasureType.OPENRADIATION_MEASURE;
			AreVisibleMeasureOpenRadiationButtons = false;
			OnPropertyChanged(nameof(NewMeasureAreaTitle));
			switch (measureType)
			{
				case MeasureType.FINITE_MEASURE:
					StartFiniteMeasure();
					break;
				case MeasureType.INSTANT_MEASURE:
					await StartInstantMeasure();
					break;
				case MeasureType.FREE_TIME_MEASURE:
					StartFreeTimeMeasure();
					break;
				case MeasureType.OPENRADIATION_MEASURE:
					StartOpenRadiationMeasure();
					break;
				// Any unlisted type falls back to a finite measure.
				default:
					StartFiniteMeasure();
					break;
			}
		}
		else
		{
			MeasureCountAlertDialogDesktopViewModel.Instance.OpenDialog();
		}
	}

	/// <summary>
	/// Counts down from measureTime seconds. For example, with 60: ticks 1 to 60 bring duration to
	/// 0 and totalDurationMeasure to 60, and tick 61 stops the measure with 60.
	/// </summary>
	private void StartFiniteMeasure()
	{
		duration = measureTime;
		totalDurationMeasure = 0;
		UpdateTimerValue(duration);
		timer = Application.Current!.Dispatcher.CreateTimer();
		timer.Interval = TimeSpan.FromSeconds(1);
		timer.Tick += (s, e) => DecreaseTimer();
		timer.Start();
	}

	private void DecreaseTimer()
	{
		if (duration > 0)
		{
			duration--;
			totalDurationMeasure++;
			UpdateDatasAverage(totalDurationMeasure);
			UpdateTimerValue(duration);
		}
		else
		{
			StopMeasure();
		}
	}


	/// <summary>
	/// No timer is created; the measure lasts one second and is recorded as 1 second long.
	/// </summary>
	private async Task StartInstantMeasure()
	{
		totalDurationMeasure = 1;
		await Task.Delay(1000);
		StopMeasure();
	}

	/// <summary>
	/// Counts up from 1. Each tick shows the current value before incrementing it, so the clock
	/// tops out at 14399 and the recorded total at 14400.
	/// </summary>
	private void StartFreeTimeMeasure()
	{
		startValue = 1;
		timer = Application.Current!.Dispatcher.CreateTimer();
		timer.Interval = TimeSpan.FromSeconds(1);
		timer.Tick += (s, e) => IncreaseTimer();
		timer.Start();
	}

	private void IncreaseTimer()
	{
		if (startValue < MaxTimeMeasure)
		{
			UpdateTimerValue(startValue);
			UpdateDatasAverage(startValue);
			startValue++;
			totalDurationMeasure = startValue;
		}
		else
		{
			StopMeasure();
		}
	}

	/// <summary>
	/// Starts a series: it resets the sub-measure list, shows cancel, initialises the chart and
	/// dims the stop button. It then starts two timers together: the time or count sub-measure loop
	/// and the overall series clock.
	/// </summary>
	private void StartOpenRadiationMeasure()
	{
		UpdateOpenRadiationMeasureRunningArea();
		ListOfMeasuresOpenRadiation = new ObservableCollection<OpenRadiationMeasure>();
		IsVisibleCancelMeasureButton = true;
		GraphsPageDesktopViewModel.Instance.InitOpenRadiationDoseRateChart();
		OpacityStopButton = 0.5f;
		UpdateStopButton();
		// Converts the minutes setting to seconds so it matches the startValue tick count and
		// ProgressBarMaximum.
		_openRadiationTimeMeasureDuration = new MeasureSettings().SelectFirst().OpenRadiationMeasureTime * 60;
			
		IsVisibleNumberOfMeasure = false;
		IsVisibleFirstMeasure = true;
		OpenRadiationMeasureStartDate = DateTime.Now;
		NumberOfMeasures = ListOfMeasuresOpenRadiation.Count;

		if (new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime)
		{
			StartOpenRadiationTimeMeasureTimer();
		}
		else
		{
			StartOpenRadiationCountMeasureTimer();
		}
		
		StartOpenRadiationMeasureDurationTimer();
	}

	
	private void StartOpenRadiationTimeMeasureTimer()
	{
		startValue = 1;
		timer = Application.Current!.Dispatcher.CreateTimer();
		timer.Interval = TimeSpan.FromSeconds(1);
		timer.Tick += (s, e) => MeasureTimer();
		timer.Start();
	}
	/// <summary>
	/// Starts a new service measure before the new timer, so the next sub-measure has fresh data
	/// from its first tick.
	/// </summary>
	private void RestartOpenRadiationTimeMeasure()			
	{																		
		OpenRadiationMeasureService.Instance.StartMeasure();	
		StartOpenRadiationTimeMeasureTimer();										
	}																		
	
	/// <summary>
	/// With 300 seconds, ticks move the progress through 1 to 299. The tick that brings startValue
	/// to 300 ends the sub-measure with 300. The timer is stopped before the await, so no tick
	/// re-enters during EndOpenRadiationTimeMeasure.
	/// </summary>
	private async void MeasureTimer()
	{
		if (startValue < _openRadiationTimeMeasureDuration)
		{
			ProgressBarValue = startValue;
			startValue++;
			UpdateDoseRateAverageOrCountRateVisibility(startValue);
			totalDurationMeasure = startValue;
			OnPropertyChanged(nameof(MeasureReliability));
			
		}
		else
		{
			if (timer != null && timer.IsRunning)
			{
				timer.Stop();
			}
			await  OpenRadiationMeasureService.Instance.EndOpenRadiationTimeMeasure(startValue);
			UpdateDoseRateAverageOrCountRateVisibility(startValue);
			NumberOfMeasures = ListOfMeasuresOpenRadiation.Count;
			CumulativeDoseMeasureInProgressValue =
				$"{OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item1} {OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item2}";
			IsVisibleNumberOfMeasure = true;
			IsVisibleFirstMeasure = false;
			RestartOpenRadiationTimeMeasure(); 
			// After the first completed sub-measure the stop button is undimmed. Its enabled state
			// is re-evaluated from the list count.
			OpacityStopButton = 1f;
			OnPropertyChanged(nameof(IsEnableStopMeasureButton));
			OnPropertyChanged(nameof(OpacityStopButton));
		}
	}
	
	private void StartOpenRadiationCountMeasureTimer()
	{
		startValue = 1;
		timer = Application.Current!.Dispatcher.CreateTimer();
		timer.Interval = TimeSpan.FromSeconds(1);
		timer.Tick += (s, e) => IncreaseCountMeasureTimer();
		timer.Start();
	}

	
	/// <summary>
	/// Ends a sub-measure once the service's count total reaches the configured target. startValue
	/// still counts seconds for averaging, while the progress bar shows counts.
	/// </summary>
	private async void IncreaseCountMeasureTimer()
	{
		
		if (OpenRadiationMeasureService.Instance.TotalOfCOunts < new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts)
		{
			startValue ++;
			UpdateDoseRateAverageOrCountRateVisibility(startValue);
			ProgressBarValue = (int)OpenRadiationMeasureService.Instance.TotalOfCOunts;
			OnPropertyChanged(nameof(MeasureReliability));
		}
		else
		{
			// The same end sequence as the timed loop: stop the timer, end the sub-measure,
			// refresh, then restart.
			if (timer != null && timer.IsRunning)
			{
				timer.Stop();
			}
			ProgressBarValue = (int)OpenRadiationMeasureService.Instance.TotalOfCOunts;
			await OpenRadiationMeasureService.Instance.EndOpenRadiationTimeMeasure(startValue);
			NumberOfMeasures = ListOfMeasuresOpenRadiation.Count;
			UpdateDoseRateAverageOrCountRateVisibility(startValue);
			CumulativeDoseMeasureInProgressValue =
				$"{OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item1} {OpenRadiationMeasureService.Instance.MeasureInProgress.CumulativeDose.SetCumulativeDoseUnity().Item2}";
			IsVisibleNumberOfMeasure = true;
			IsVisibleFirstMeasure = false;
			OpacityStopButton = 1f;
			RestartOpenRadiationCountsMeasure();
			UpdateStopButton();
		}
	}

	private void RestartOpenRadiationCountsMeasure()
	{
		OpenRadiationMeasureService.Instance.StartMeasure();
		StartOpenRadiationCountMeasureTimer();
	}

	/// <summary>
	/// The series clock starts at 1 and runs independently of the sub-measure timer.
	/// </summary>
	private void StartOpenRadiationMeasureDurationTimer()
	{
		_startOpenRadiationMeasureDuration = 1;
		durationTimer = Application.Current!.Dispatcher.CreateTimer();
		durationTimer.Interval = TimeSpan.FromSeconds(1);
		durationTimer.Tick += (s, e) => IncreaseDurationTimer();
		durationTimer.Start();
	}

	private void IncreaseDurationTimer()
	{
		// With a 2-hour limit the bound is 7200: the clock shows up to 7200, and the tick that
		// finds 7201 stops the series.
		if (_startOpenRadiationMeasureDuration <= MaxDurationOpenRadiationMeasure * 60 * 60)
		{
			UpdateTimerValue(_startOpenRadiationMeasureDuration);
			_startOpenRadiationMeasureDuration++;
			totalDurationMeasure = _startOpenRadiationMeasureDuration;
		}
		else
		{
			StopOpenRadiationMeasure();
		}
	}

	/// <summary>
	/// The ground and plane choice buttons appear only when the stored type is OpenRadiation and a
	/// sensor is connected.
	/// </summary>
	public void SetOpenRadiationMeasurePage()
	{
		MeasureType measureType = new MeasureSettings().SelectFirst().MeasureType;
		AreVisibleMeasureOpenRadiationButtons = measureType == MeasureType.OPENRADIATION_MEASURE
		                                        && GlobalSession.Instance.Sensor != null;
		OnPropertyChanged(nameof(NewMeasureAreaTitle));
	}


	public bool AreVisibleMeasureOpenRadiationButtons
	{
		get => GetValue<bool>();
		set => SetValue(value);
	}

	public bool IsSelectedButtonOpenRadiationGroundMeasure
	{
		get => GetValue<bool>();
		set => SetValue(value); 
	} 

	/// <summary>
	/// Keyed on IsCosmicOnAirMeasure; UpdateOpenRadiationButtonSelection always sets it opposite to
	/// the ground flag.
	/// </summary>
	public Color ButtonOpenRadiationGroundMeasureColor => IsCosmicOnAirMeasure
		? Colors.White
		: (Color?)Application.Current!.Resources.MergedDictionaries.First()["VallatraBlue10"];
	public Color ButtonOpenRadiationGroundMeasureBorderColor => IsSelectedButtonOpenRadiationGroundMeasure
		? (Color?)Application.Current!.Resources.MergedDictionaries.First()["DarkGray100"]
		: (Color?)Application.Current!.Resources.MergedDictionaries.First()["Gray700"];

	private void UpdateButtonOpenRadiationGroundMeasure()
	{
		OnPropertyChanged(nameof(ButtonOpenRadiationGroundMeasureColor));
		OnPropertyChanged(nameof(ButtonOpenRadiationGroundMeasureBorderColor));
	}

	public bool IsCosmicOnAirMeasure
	{
		get => GetValue<bool>();
		set => SetValue(value); 
	} 

	public Color ButtonOpenRadiationPlaneMeasureColor => IsCosmicOnAirMeasure
		? (Color?)Application.Current!.Resources.MergedDictionaries.First()["VallatraBlue10"]
		: Colors.White;
	public Color ButtonOpenRadiationPlaneMeasureBorderColor => IsCosmicOnAirMeasure
		? (Color?)Application.Current!.Resources.MergedDictionaries.First()["DarkGray100"]
		: (Color?)Application.Current!.Resources.MergedDictionaries.First()["Gray700"];
	
	private void UpdateButtonOpenRadiationPlaneMeasure()
	{
		OnPropertyChanged(nameof(ButtonOpenRadiationPlaneMeasureColor));
		OnPropertyChanged(nameof(ButtonOpenRadiationPlaneMeasureBorderColor));
	}

	/// <summary>
	/// Keeps the ground and plane flags mutually exclusive, then refreshes both buttons and the
	/// area title.
	/// </summary>
	public void UpdateOpenRadiationButtonSelection(bool isSelectedGroundMeasure)
	{
		if (isSelectedGroundMeasure)
		{
			IsSelectedButtonOpenRadiationGroundMeasure = true;
			IsCosmicOnAirMeasure = false;
		}
		else
		{
			IsSelectedButtonOpenRadiationGroundMeasure = false;
			IsCosmicOnAirMeasure = true;
		}
		UpdateButtonOpenRadiationPlaneMeasure();
		UpdateButtonOpenRadiationGroundMeasure();
		OnPropertyChanged(nameof(NewMeasureAreaTitle));
	}

	public int ProgressBarMinimum => 0;
	
	/// <summary>
	/// In seconds for time mode, matching MeasureTimer's progress values, or in counts for count
	/// mode.
	/// </summary>
	public int ProgressBarMaximum => new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime
		? new MeasureSettings().SelectFirst().OpenRadiationMeasureTime * 60
		: new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts;
	
	public int ProgressBarValue
	{
		get => GetValue<int>();
		set => SetValue(value); 
	}
	
	/// <summary>
	/// Empty in time mode; in count mode it shows progress over the target, for example "42/100".
	/// </summary>
	public string MeasureReliability => new MeasureSettings().SelectFirst().IsOpenRadiationMeasureInTime
		? ""
		: $"{ProgressBarValue}/{new MeasureSettings().SelectFirst().OpenRadiationMeasureCounts}";

	public bool IsVisibleNewMeasureArea
	{
		get => GetValue<bool>();
		set => SetValue(value);
	}

	public string NewMeasureAreaTitle
	{
		get
		{
			if (new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE)
			{
				return IsCosmicOnAirMeasure
					? AppRes.StartMeasureArea_Title_NewMeasureOnPlane
					: AppRes.StartMeasureArea_Title_NewMeasureOnGround;
			}

			return AppRes.StartMeasureArea_Title_NewMeasure;
		}
	}

	public bool IsVisibleMeasureRunningArea
	{
		get => GetValue<bool>();
		set => SetValue(value);
	}
	
	/// <summary>
	/// Ends finite, instant and free-time measures. The clock resets only if a timer was still
	/// running. The recorded duration is totalDurationMeasure.
	/// </summary>
	public void StopMeasure()
	{
		if (timer != null && timer.IsRunning)
		{
			timer.Stop();
			UpdateTimerValue(0);
		}
		IsVisibleRealTimeDatasArea = true;
		IsVisibleNewMeasureArea = true;
		IsVisibleMeasureRunningArea = false;
		AverageMeasureInProgressValue = null!;
		CumulativeDoseMeasureInProgressValue = null!;
		MeasureService.Instance.EndMeasure(totalDurationMeasure);
		ActivateSelectButton();
	}
	
	/// <summary>
	/// False when the list is null or empty, because a lifted comparison with null yields false.
	/// </summary>
	public bool IsEnableStopMeasureButton => ListOfMeasuresOpenRadiation?.Count > 0;

	public double OpacityStopButton
	{
		get => GetValue<double>();
		set => SetValue(value);
	}

	private void UpdateStopButton()
	{
		OnPropertyChanged(nameof(IsEnableStopMeasureButton));
		OnPropertyChanged(nameof(OpacityStopButton));
	}

	public bool IsVisibleCancelMeasureButton
	{
		get => GetValue<bool>();
		set => SetValue(value);
	}
	
	/// <summary>
	/// Stops both timers and closes the series with its elapsed seconds, then restores the idle
	/// page and title.
	/// </summary>
	public void StopOpenRadiationMeasure()
	{
		if (timer != null && timer.IsRunning)
		{
			timer.Stop();
		}

		if (durationTimer != null && durationTimer.IsRunning)
		{
			durationTimer.Stop();
		}

		IsVisibleRealTimeDatasArea = true;
		IsVisibleNewMeasureArea = true;
		IsVisibleMeasureRunningArea = false;
		IsVisibleOpenRadiationMeasureRunningArea = false;
		ProgressBarValue = 0;
		LastMeasuredValue = null!;
		CumulativeDoseMeasureInProgressValue = null!;
		OpenRadiationMeasureService.Instance.EndOpenRadiationSerial(_startOpenRadiationMeasureDuration);
		ActivateSelectButton();
		IsVisibleCancelMeasureButton = false;
		SetOpenRadiationMeasurePage();
		SetRealTimeDatasTitle();
	}
	/// <summary>
	/// Unlike StopOpenRadiationMeasure, this does not close the series. It clears the service data
	/// and average evolutions instead. IsMeasureStarted is cleared before SetRealTimeDatasTitle, so
	/// the title returns to the real-time reading.
	/// </summary>
	public void CancelOpenRadiationMeasure()
	{
		if (timer != null && timer.IsRunning)
		{
			timer.Stop();
		}

		if (durationTimer != null && durationTimer.IsRunning)
		{
			durationTimer.Stop();
		}

		IsVisibleRealTimeDatasArea = true;
		IsVisibleNewMeasureArea = true;
		IsVisibleMeasureRunningArea = false;
		IsVisibleOpenRadiationMeasureRunningArea = false;
		ProgressBarValue = 0;
		LastMeasuredValue = null!;
		CumulativeDoseMeasureInProgressValue = null!;
		ActivateSelectButton();
		IsVisibleCancelMeasureButton = false;
		GlobalSession.Instance.IsMeasureStarted = false;
		OpenRadiationMeasureService.Instance.ResetList();
		UpdateDoseRateAverageOrCountRateVisibility(0); 
		OpenRadiationMeasureService.Instance.CountRateAverageEvolution = 0;
		OpenRadiationMeasureService.Instance.DoseRateAverageEvolution = 0;
		SetOpenRadiationMeasurePage();
		SetRealTimeDatasTitle();
	}
	
	public string TimerHourValue
	{
		get => GetValue<string>();
		set => SetValue(value);
	}

	public string TimerMinuteValue
	{
		get => GetValue<string>();
		set => SetValue(value);
	}

	public string TimerSecondesValue
	{
		get => GetValue<string>();
		set => SetValue(value);
	}

	/// <summary>
	/// Splits seconds into two-digit parts, for example 3725 into 01, 02 and 05. Only the hours
	/// component of the TimeSpan is shown, so whole days are dropped.
	/// </summary>
	private void UpdateTimerValue(int value)
	{
		TimeSpan totalSeconds = TimeSpan.FromSeconds(value);
		TimerHourValue = totalSeconds.Hours.ToString("00");
		TimerMinuteValue = totalSeconds.Minutes.ToString("00");
		TimerSecondesValue = totalSeconds.Seconds.ToString("00");
		OnPropertyChanged(nameof(TimerHourValue));
		OnPropertyChanged(nameof(TimerMinuteValue));
		OnPropertyChanged(nameof(TimerSecondesValue));
	}

	public void SetConnectedComponents()
	{
		IsVisibleRealTimeDatasArea = true;
		IsVisibleNewMeasureArea = true;
		SetOpenRadiationMeasurePage();
	}

	/// <summary>
	/// Cancels a running OpenRadiation measure; other measure types are not stopped here. It then
	/// hides every measure area and button.
	/// </summary>
	public void DisconnectToDevices()
	{
		if (GlobalSession.Instance.IsMeasureStarted &&
		    new MeasureSettings().SelectFirst().MeasureType == MeasureType.OPENRADIATION_MEASURE)
		{
			CancelOpenRadiationMeasure();
		}
		IsVisibleRealTimeDatasArea = false;
		IsVisibleNewMeasureArea = false;
		IsVisibleMeasureRunningArea = false;
		IsVisibleCancelMeasureButton = false;
		IsVisibleOpenRadiationMeasureRunningArea = false;
		AreVisibleMeasureOpenRadiationButtons = false;
		OnPropertyChanged(nameof(NewMeasureAreaTitle));
	}
	
	public bool IsVisibleButtonSendToVallatraWeb
	{
		get => GetValue<bool>();
		set => SetValue(value); 
	} 


	public async Task SendAllMeasureToVallatraWeb()
	{
		// Picks only unsent VeldeLiaMeasure items from the selection. The query is deferred, so it
		// runs against SelectedMeasures each time it is enumerated.
		var sendMeasures = SelectedMeasures.Where(m => m is { IsSend: false, } and VeldeLiaMeasure);
		if (sendMeasures.Any())
		{
			foreach (var measure in sendMeasures)
			{
				await VallatraWebService.Instance.SendMeasureToVallatraWeb((VeldeLiaMeasure)measure);
			}
			// StopSelection clears SelectedMeasures, so it must come after the send loop has
			// finished enumerating the query.
			StopSelection();
			await Toast.Make(AppRes.MeasuresPageDesktop_Toast_SendMeasureOver).Show();
		}
		else
		{
			StopSelection();
			await Toast.Make(AppRes.MeasuresPageDesktop_Toast_NoMeasureToSend).Show();
		}
	}
}

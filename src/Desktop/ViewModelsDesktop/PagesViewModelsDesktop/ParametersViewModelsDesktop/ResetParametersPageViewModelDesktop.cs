/*
 * Drives the reset page through a single shared instance. Five checkboxes choose what to reset,
 * and SetResetButtonOpacity enables the button whenever at least one is checked.
 * ResetSelectedSettings runs each checked reset in a fixed order: measure list, graphs, measure
 * settings, OpenRadiation settings, then VallatraWeb. It then clears the checkboxes and shows a
 * confirmation message for two seconds. Each reset deletes or overwrites stored records and then
 * pushes the new state into the matching page view models, which are also shared instances, so
 * open pages update without reloading.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using VeldeLia.Datas;
using VeldeLia.Datas.Measures;
using VeldeLia.Datas.Graphs;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.GraphsViewModelsDesktop;
using VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.MeasuresViewModelsDesktop;
using VeldeLia.Mobile.ViewModels;
using VeldeLia.Mobile.ViewModels.ParametersViewModels;
using VeldeLia.Resources.Strings;

namespace VeldeLia.Desktop.ViewModelsDesktop.PagesViewModelsDesktop.ParametersViewModelsDesktop
{
    public class ResetParametersPageViewModelDesktop : BaseViewModel
    {
        /// <summary>
        /// Shared instance used by the page bindings; checkbox state lives here for the whole
        /// session.
        /// </summary>
        public static ResetParametersPageViewModelDesktop Instance { get; } = new ResetParametersPageViewModelDesktop();


        public bool IsCheckedResetListOfMeasures
        {
            get { return GetValue<bool>(); }
            set
            {
                SetValue(value);
            }
        }

        public bool IsCheckedResetGraphs
        {
            get { return GetValue<bool>(); }
            set
            {
                SetValue(value);
            }
        }
        public bool IsCheckedResetMeasureSettings
        {
            get { return GetValue<bool>(); }
            set
            {
                SetValue(value);
            }
        }
        public bool IsCheckedResetOpenRadiationSettings
        {
            get { return GetValue<bool>(); }
            set
            {
                SetValue(value);
            }
        }
        public bool IsCheckedResetVallatraWebSettings
        {
            get { return GetValue<bool>(); }
            set
            {
                SetValue(value);
            }
        }

        public void UncheckAllCheckBox()
        {
            IsCheckedResetListOfMeasures = false;
            IsCheckedResetGraphs = false;
            IsCheckedResetMeasureSettings = false;
            IsCheckedResetOpenRadiationSettings = false;
            IsCheckedResetVallatraWebSettings = false;

        }

        public bool IsVisibleResetValidationMessage
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }
        /// <summary>
        /// Shows the confirmation for 2000 ms; callers that await this finish only after it is
        /// hidden again.
        /// </summary>
        public async Task ShowValidationText()
        {
            IsVisibleResetValidationMessage = true;
            await Task.Delay(2000);
            IsVisibleResetValidationMessage = false;

        }

        public bool IsEnableResetButton
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }
        /// <summary>
        /// Computed from IsEnableResetButton, so it has no change notification of its own;
        /// SetResetButtonOpacity raises it.
        /// </summary>
        public double ResetButtonOpacity
        {
            get
            {
                if (IsEnableResetButton == false)
                    return 0.5;
                else return 1;

            }
        }

        public void SetResetButtonOpacity()
        {
            // Any single checked box enables the button; with all five unchecked it is disabled
            // and dimmed to 0.5.
            if (IsCheckedResetListOfMeasures || IsCheckedResetGraphs || IsCheckedResetMeasureSettings || IsCheckedResetOpenRadiationSettings || IsCheckedResetVallatraWebSettings)
            {
                IsEnableResetButton = true;
                OnPropertyChanged("ResetButtonOpacity");
            }
            else
            {
                IsEnableResetButton = false;
                OnPropertyChanged("ResetButtonOpacity");
            }
        }

        /// <summary>
        /// If a reset step throws, the later steps, the unchecking and the message are skipped.
        /// Only the VallatraWeb step is awaited; the others run synchronously.
        /// </summary>
        public async Task ResetSelectedSettings()
        {
            if (IsCheckedResetListOfMeasures)
            {
                ResetMeasureList();
            }

            if (IsCheckedResetGraphs)
            {
                ResetGraphs();
            }

            if (IsCheckedResetMeasureSettings)
            {
                ResetMeasureSettings();

            }

            if (IsCheckedResetOpenRadiationSettings)
            {
                ResetOpenRadiationSettings();

            }
            if (IsCheckedResetVallatraWebSettings)
            {
                await ResetVallatraWebSettings();

            }
            UncheckAllCheckBox();
            await ShowValidationText();
        }


        /// <summary>
        /// For each serial measure, its individual measures are deleted before the serial record
        /// itself. All VeldeLia measures are deleted next, then the measures page reloads its list
        /// starting from 0.
        /// </summary>
        public void ResetMeasureList()
        {
            foreach (var measure in new OpenRadiationSerialMeasure().Select())
            {
                foreach (var singleMeasure in new OpenRadiationMeasure().SelectBySerialMeasureId(measure.Index))
                {
                    singleMeasure.Delete();
                }
                measure.Delete();

            }
            foreach (var measure in new VeldeLiaMeasure().Select())
                measure.Delete();
            MeasuresPageViewModelDesktop.Instance.GetMeasures(0);

        }

        /// <summary>
        /// Each of the four chart tables is emptied in storage and then in the graph page's
        /// matching in-memory list, so the charts match the database.
        /// </summary>
        public void ResetGraphs()
        {
            foreach (var measure in new DoseRateChartDatas().Select())
                measure.Delete();
            GraphsPageViewModelDesktop.Instance.DoseRateList.Clear();

            foreach (var measure in new CountRateChartDatas().Select())
                measure.Delete();
            GraphsPageViewModelDesktop.Instance.CountRateList.Clear();

            foreach (var measure in new GroundIntegratedDoseOpenRadiationChartDatas().Select())
                measure.Delete();
            GraphsPageViewModelDesktop.Instance.ProfessionalOpenRadiationMonthDoseListe.Clear();

            foreach (var measure in new FlyIntegratedDoseOpenRadiationChartDatas().Select())
                measure.Delete();
            GraphsPageViewModelDesktop.Instance.OtherOpenRadiationMonthDoseListe.Clear();


            // This list is the only one checked for null before clearing.
            if (GraphsPageViewModelDesktop.Instance.OpenRadiationDoseRateList != null)
            {
                GraphsPageViewModelDesktop.Instance.OpenRadiationDoseRateList.Clear();
            }
            // Visibility is recomputed after all lists are emptied so the no-data message and
            // graph visibility reflect the cleared state.
            GraphsPageViewModelDesktop.Instance.SetNoDataGraphMessageVisibility();
            GraphsPageViewModelDesktop.Instance.SetOpenRadiationDoseRateGraphVisibility();
            GraphsPageViewModelDesktop.Instance.SetRealTimeCountRateGraphVisibility();
            GraphsPageViewModelDesktop.Instance.SetRealTimeDoseRateGraphVisibility();



        }

        /// <summary>
        /// Turns off OpenRadiation measurement on the first stored account, then writes a settings
        /// record with Index 0 holding the default values below through Update.
        /// </summary>
        public void ResetMeasureSettings()
        {
            var openRadiationAccount = new OpenRadiationAccount().SelectFirst();
            openRadiationAccount.IsOpenRadiationMeasurementEnable = false;
            openRadiationAccount.Update();

            var measureSettings = new MeasureSettings();
            measureSettings.Index = 0;
            measureSettings.MeasureType = MeasureType.FINITE_MEASURE;
            measureSettings.MeasureTime = 30;
            measureSettings.Comment = "";
            measureSettings.OpenRadiationMeasureTime = 5;
            measureSettings.OpenRadiationMeasureCounts = 200;
            measureSettings.OpenRadiationMeasureSerieMaxDuration = 24;
            measureSettings.IsOpenRadiationMeasureInTime = false;
            measureSettings.Update();


            // The page view models are synced after storage is written so InitSettings reads the
            // new defaults.
            OpenRadiationAccountParameterPageViewModelDesktop.Instance.OpenRadiationMeasureEnable = false;
            MeasureSettingsViewModelDesktop.Instance.InitSettings();
            MeasuresPageViewModelDesktop.Instance.SetOpenRadiationMeasurePage();


        }

        /// <summary>
        /// The page-level flag is switched off and applied first. Then the first stored account has
        /// its credentials cleared and every flag set to false. The Verify calls afterwards re-read
        /// that stored account.
        /// </summary>
        public void ResetOpenRadiationSettings()
        {
            OpenRadiationAccountParameterPageViewModelDesktop.Instance.OpenRadiationMeasureEnable = false;
            OpenRadiationAccountParameterPageViewModelDesktop.Instance.EnableDisableOpenRadiationMeasure();


            OpenRadiationAccount account = new OpenRadiationAccount().SelectFirst();
            account.Username = "";
            account.Password = "";
            account.IsOpenRadiationMeasurementEnable = false;
            account.IsConnected = false;
            account.IsAutomaticSendEnable = false;
            account.Update();

            OpenRadiationAccountParameterPageViewModelDesktop.Instance.VerifyOpenRadiationMeasureEnable();

            OpenRadiationAccountParameterPageViewModelDesktop.Instance.VerifyAutomaticSendIsEnable();

            // Forces the page into the disconnected layout.
            OpenRadiationAccountParameterPageViewModelDesktop.Instance.AreVisibleNotConnectedElements = true;
            OpenRadiationAccountParameterPageViewModelDesktop.Instance.AreVisibleConnectedElements = false;



        }

        /// <summary>
        /// The disconnect is awaited before the Intervention delete runs.
        /// </summary>
        public async Task ResetVallatraWebSettings()
        {
            await VallatraWebParametersPageViewModel.Instance.DisconnectToVallatraWeb();
            new Intervention().Delete();
        }




    }
}

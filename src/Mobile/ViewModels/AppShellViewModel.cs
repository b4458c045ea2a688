/*
 * Decides which of the app shell's two tabs is shown, measurement or intervention, and keeps one
 * hidden whenever the other is shown. The constructor reads the first record returned by
 * AppSettings.Select() and shows the intervention tab if its personal dosimetry mode flag is set.
 * Later calls to SetTabVisibility switch the tabs again, and each change is announced through the
 * base class.
 */
using System.Linq;
using VeldeLia.Datas;

namespace VeldeLia.Mobile.ViewModels
{
    public class AppShellViewModel : BaseViewModel
    {
        /// <summary>
        /// Built the first time the type is used, so the settings read happens at that moment.
        /// </summary>
        public static AppShellViewModel Instance { get; } = new AppShellViewModel();

        public AppShellViewModel()
        {
            IsVisibleMeasureTab = true;
            IsVisibleInterventionTab = false;
            bool isInterventionMesureActivated = AppSettings.Select()[0].IsActivateModePersonalDosimetryWorker;
            SetTabVisibility(isInterventionMesureActivated);
        }

        public bool IsVisibleMeasureTab
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public bool IsVisibleInterventionTab
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public void SetTabVisibility(bool interventionEnable)
        {
            if (interventionEnable)
            {
                IsVisibleMeasureTab = false;
                IsVisibleInterventionTab = true;
            }
            else
            {
                IsVisibleMeasureTab = true;
                IsVisibleInterventionTab = false;
            }
        }
    }
}

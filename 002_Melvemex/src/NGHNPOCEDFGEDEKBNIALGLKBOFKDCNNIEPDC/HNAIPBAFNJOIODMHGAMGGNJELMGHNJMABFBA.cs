using System.Windows.Input;
using Melvemex.Apps.PresentationFramework.Commands;
using Melvemex.Apps.PresentationFramework.MVVM;

namespace NGHNPOCEDFGEDEKBNIALGLKBOFKDCNNIEPDC
{
    /// <summary>
    /// View model of the settings window: when the window is loaded it takes the registered user
    /// settings, and an edited mounting height is written back to them.
    /// </summary>
    public class HNAIPBAFNJOIODMHGAMGGNJELMGHNJMABFBA : BaseViewModel
    {
        private FOBCPPKDNIIMCMFDBMGLBHENFBDPLHGGJPMJ.AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO settings;
        private int mountingHeight;

        public HNAIPBAFNJOIODMHGAMGGNJELMGHNJMABFBA()
        {
            LoadedCommand = new RelayCommand(OnLoaded);
        }

        public ICommand LoadedCommand { get; }

        public int MountingHeight
        {
            get
            {
                return mountingHeight;
            }
            set
            {
                mountingHeight = value;
                settings.MountingHeight = value;
                RaisePropertyChanged(nameof(MountingHeight));
            }
        }

        private void OnLoaded()
        {
            settings = IBKKGGBLGENDJOEBINJGAMNOJEKGGMEKHIEM.JCANBFLLNLENBIOMEBLDFKAFEODDFHKEEOKB.Instance.Resolve<FOBCPPKDNIIMCMFDBMGLBHENFBDPLHGGJPMJ.AOBIHEEBNHLJJMKKBKKPNNKEKBLIDDEHACKO>(GFJCEBPDODOEGMAMADBHFPKAONKAAJDPIIJO.IINOELJGMKNPEJLHLPENHEGKMDOIAODCCMMP.IJNPANGFJAOJIECLPMEAGPENGNDJLOINLIDE(1642));
            MountingHeight = settings.MountingHeight;
        }
    }
}

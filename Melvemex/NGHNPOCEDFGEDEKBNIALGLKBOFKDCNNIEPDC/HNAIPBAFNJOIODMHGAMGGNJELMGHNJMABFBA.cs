using Melvemex.Apps.PresentationFramework.MVVM;

namespace NGHNPOCEDFGEDEKBNIALGLKBOFKDCNNIEPDC
{
    /// <summary>
    /// View model of the settings window, set as its DataContext by the window's markup.
    /// </summary>
    public class HNAIPBAFNJOIODMHGAMGGNJELMGHNJMABFBA : BaseViewModel
    {
    }
}

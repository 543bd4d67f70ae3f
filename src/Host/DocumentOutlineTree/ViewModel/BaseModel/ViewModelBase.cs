using System.ComponentModel;

namespace Velneto.RISr2.DataWindow.FormDesigner.Host.DocumentOutlineTree.ViewModel.BaseModel
{
    /// <summary>
    /// Base class for view models that raise property change notifications.
    /// </summary>
    internal class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void Notify(string propName)
        {
            // ?. reads the handler once: with no listeners nothing is raised, and a concurrent
            // unsubscribe cannot throw.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }
    }
}

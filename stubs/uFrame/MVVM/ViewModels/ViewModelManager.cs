// Replaces uFrame's part MVVM (view model managers): the list of live view models of one type.
using System.Collections;
using System.Collections.Generic;

namespace uFrame.MVVM.ViewModels
{
    public interface IViewModelManager
    {
        void Remove(ViewModel viewModel);
    }

    public interface IViewModelManager<T> : IViewModelManager, IEnumerable<T>
    {
        IEnumerable<T> ViewModels { get; }
        void Add(T viewModel);
        void Remove(T viewModel);
    }

    /// <summary>Add ignores a view model already listed.</summary>
    public class ViewModelManager<T> : IViewModelManager<T> where T : ViewModel
    {
        readonly List<T> viewModels = new List<T>();

        public IEnumerable<T> ViewModels => viewModels;

        public void Add(T viewModel)
        {
            if (viewModel != null && !viewModels.Contains(viewModel)) viewModels.Add(viewModel);
        }

        public void Remove(T viewModel) { viewModels.Remove(viewModel); }
        public void Remove(ViewModel viewModel) { viewModels.Remove(viewModel as T); }
        public IEnumerator<T> GetEnumerator() { return viewModels.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

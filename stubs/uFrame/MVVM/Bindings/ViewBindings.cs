// Replaces uFrame's part MVVM (bindings): property, command and view-collection bindings of a view.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using uFrame.MVVM.Services;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;

namespace uFrame.MVVM.Bindings
{
    public interface IBinding
    {
        void Bind();
    }

    public static class ViewBindings
    {
        /// <summary>Calls changed once now with the property's value, then on each assignment of the property (with
        /// onlyWhenChanged, only when the value differs from the last one).</summary>
        public static IDisposable BindProperty<T>(this IBindable bindable, P<T> property, Action<T> changed, bool onlyWhenChanged = true)
        {
            changed(property.Value);
            return bindable.AddBinding(property.Subscribe(value =>
            {
                if (!onlyWhenChanged || !EqualityComparer<T>.Default.Equals(value, property.LastValue)) changed(value);
            }));
        }

        /// <summary>Calls executed after every command sent through the signal, whoever sends it.</summary>
        public static IDisposable BindCommandExecuted<TCommand>(this ViewBase view, Signal<TCommand> signal, Action<TCommand> executed)
            where TCommand : IViewModelCommand, new()
        {
            return view.AddBinding(signal.Subscribe(executed));
        }

        /// <summary>Keeps one child view per item under parent (or the view): createView makes it, added and removed are
        /// told (a removed view is destroyed only when there is no removed callback). Without viewFirst the parent's
        /// children are first destroyed and views are made for the items already there; with viewFirst the child views
        /// already under the parent are adopted and their view models added to the collection.</summary>
        public static IDisposable BindToViewCollection<T>(this ViewBase view, ModelCollection<T> collection,
            Func<ViewModel, ViewBase> createView, Action<ViewBase> added, Action<ViewBase> removed, Transform parent, bool viewFirst = false)
            where T : ViewModel
        {
            var holder = parent != null ? parent : view.transform;
            var views = new Dictionary<ViewModel, ViewBase>();

            void Add(ViewModel item)
            {
                var itemView = createView != null ? createView(item) : view.InstantiateView(item);
                if (itemView == null) return;
                itemView.transform.SetParent(holder, !(itemView.transform is RectTransform));
                views[item] = itemView;
                added?.Invoke(itemView);
            }

            void Remove(ViewModel item)
            {
                if (item == null || !views.TryGetValue(item, out var itemView)) return;
                views.Remove(item);
                if (removed != null) removed(itemView);
                else UnityEngine.Object.Destroy(itemView.gameObject);
            }

            if (viewFirst)
            {
                for (var i = 0; i < holder.childCount; i++)
                {
                    var child = holder.GetChild(i).GetComponent<ViewBase>();
                    if (child == null || !(ViewService.FetchViewModel(child) is T item)) continue;
                    views[item] = child;
                    collection.Add(item);
                }
            }
            else
            {
                for (var i = holder.childCount - 1; i >= 0; i--) UnityEngine.Object.Destroy(holder.GetChild(i).gameObject);
                foreach (var item in collection) Add(item);
            }

            NotifyCollectionChangedEventHandler handler = (sender, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    foreach (var item in new List<ViewModel>(views.Keys)) Remove(item);
                    return;
                }
                if (e.OldItems != null) foreach (ViewModel item in e.OldItems) Remove(item);
                if (e.NewItems != null) foreach (ViewModel item in e.NewItems) Add(item);
            };
            collection.CollectionChanged += handler;
            return view.AddBinding(Disposable.Create(() => collection.CollectionChanged -= handler));
        }

        /// <summary>The component of type T on the object, added if missing.</summary>
        public static T EnsureComponent<T>(this GameObject gameObject) where T : Component
        {
            var component = gameObject.GetComponent<T>();
            return component != null ? component : gameObject.AddComponent<T>();
        }
    }
}

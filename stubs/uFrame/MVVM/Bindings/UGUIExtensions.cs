// Replaces uFrame's part MVVM (UGUI bindings): Text, InputField, Toggle and Slider bound to properties, and the
// app's own binding of a clicked object to a command.
using System;
using System.Collections.Generic;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using UniRx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace uFrame.MVVM.Bindings
{
    public static class UGUIExtensions
    {
        /// <summary>Shows the property (through format when given, else its string, null as "") now and on each change.</summary>
        public static IDisposable BindTextToProperty<T>(this ViewBase view, Text text, P<T> property, Func<T, string> format = null)
        {
            Action<T> show = value => text.text = format != null ? format(value) : value?.ToString() ?? "";
            show(property.Value);
            return view.AddBinding(property.Subscribe(show));
        }

        /// <summary>Two-way; the field starts from the property unless the property is null.</summary>
        public static IDisposable BindInputFieldToProperty(this ViewBase view, InputField input, P<string> property)
        {
            if (property.Value != null) input.text = property.Value;
            return BindTwoWay(view, input.onValueChanged, property, value => input.text = value);
        }

        /// <summary>Two-way; the toggle starts from the property.</summary>
        public static IDisposable BindToggleToProperty(this ViewBase view, Toggle toggle, P<bool> property)
        {
            toggle.isOn = property.Value;
            return BindTwoWay(view, toggle.onValueChanged, property, value => toggle.isOn = value);
        }

        /// <summary>Two-way; the slider starts from the property.</summary>
        public static IDisposable BindSliderToProperty(this ViewBase view, Slider slider, P<float> property)
        {
            slider.value = property.Value;
            return BindTwoWay(view, slider.onValueChanged, property, value => slider.value = value);
        }

        static IDisposable BindTwoWay<T>(ViewBase view, UnityEvent<T> changed, P<T> property, Action<T> show)
        {
            UnityAction<T> toProperty = value =>
            {
                if (!EqualityComparer<T>.Default.Equals(property.Value, value)) property.Value = value;
            };
            changed.AddListener(toProperty);
            var fromProperty = property.Subscribe(show);
            return view.AddBinding(Disposable.Create(() =>
            {
                changed.RemoveListener(toProperty);
                fromProperty.Dispose();
            }));
        }
    }

    public static class MyUguiExtensions
    {
        /// <summary>A click on target (its Button's onClick when it has one) sends a new command whose Sender is the
        /// view's view model.</summary>
        public static IDisposable BindGameObjectToCommand<TCommand>(this ViewBase view, GameObject target, Signal<TCommand> signal)
            where TCommand : IViewModelCommand, new()
        {
            UnityAction click = () => signal.OnNext(new TCommand { Sender = view.ViewModelObject });
            var button = target.GetComponent<Button>();
            UnityEvent clicked = button != null ? button.onClick : ViewBindings.EnsureComponent<ClickRelay>(target).Clicked;
            clicked.AddListener(click);
            return view.AddBinding(Disposable.Create(() => clicked.RemoveListener(click)));
        }
    }

    /// <summary>Turns pointer clicks on an object without a Button into an event.</summary>
    internal class ClickRelay : MonoBehaviour, IPointerClickHandler
    {
        public UnityEvent Clicked { get; } = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData) { Clicked.Invoke(); }
    }
}

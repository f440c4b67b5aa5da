using System;
using Xamarin.Forms;

namespace Garmerel.Views.CocossharpGameTable.SubViews
{
    /// <summary>
    /// A check box with a caption: a tap flips IsChecked, and every change of IsChecked raises
    /// CheckedChanged with this box's Key.
    /// </summary>
    public class CSTRadioButton : ContentView
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CSTRadioButton), false,
            propertyChanged: (bindable, oldValue, newValue) => ((CSTRadioButton)bindable).OnCheckedChanged((bool)newValue));

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public string Key { get; set; }

        public string Text
        {
            get { return caption.Text; }
            set { caption.Text = value; }
        }

        public event Action<string, bool> CheckedChanged;

        readonly Image box = new Image { Source = "RadioOff" };
        readonly Label caption = new Label { TextColor = Color.White, VerticalTextAlignment = TextAlignment.Center };

        public CSTRadioButton()
        {
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { box, caption } };
            TapGestureRecognizer tap = new TapGestureRecognizer();
            tap.Tapped += (sender, args) => OnTapped();
            GestureRecognizers.Add(tap);
        }

        protected virtual void OnTapped()
        {
            IsChecked = !IsChecked;
        }

        void OnCheckedChanged(bool isChecked)
        {
            box.Source = isChecked ? "RadioOn" : "RadioOff";
            CheckedChanged?.Invoke(Key, isChecked);
        }
    }

    /// <summary>
    /// A round option of a group: a tap checks it; the page unchecks the others.
    /// </summary>
    public class CSTRoundRadioButton : CSTRadioButton
    {
        protected override void OnTapped()
        {
            IsChecked = true;
        }
    }
}

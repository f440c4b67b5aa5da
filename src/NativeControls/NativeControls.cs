/*
 * Subclasses of Xamarin.Forms controls; most only add plain flags or exist as separate types.
 * NativeEntry's flag setters also change the base Entry. The two progress bars wrap a ProgressBar
 * and recompute its fill as ProgressValue divided by MaxValue whenever either bindable property
 * changes.
 */
using Xamarin.Forms;

namespace Garmerel.NativeControls
{
    /// <summary>The app's entry: the flags tell the keyboard and the look that the platform gives it.</summary>
    public class NativeEntry : Entry
    {
        /// <summary>
        /// This flag is bindable, unlike the others, so it can be set from a binding; it defaults
        /// to false.
        /// </summary>
        public static readonly BindableProperty IsTxtSearchMemberProperty =
            BindableProperty.Create(nameof(IsTxtSearchMember), typeof(bool), typeof(NativeEntry), false);

        /// <summary>
        /// Backing fields for the three flags whose setters also change the base Entry.
        /// </summary>
        bool isOnlyNumbers, isOnlyDecimal, isCustomtPassword;

        public bool IsShowBG { get; set; }

        public bool IsTxtSearchMember
        {
            get { return (bool)GetValue(IsTxtSearchMemberProperty); }
            set { SetValue(IsTxtSearchMemberProperty, value); }
        }

        public bool IsCustomtPassword
        {
            get { return isCustomtPassword; }
            // Setting it false also turns IsPassword off, so the two always match after a set.
            set { isCustomtPassword = value; IsPassword = value; }
        }

        public bool IsOnlyNumbers
        {
            get { return isOnlyNumbers; }
            // Only true changes the keyboard; setting false leaves whatever keyboard is current.
            set { isOnlyNumbers = value; if (value) Keyboard = Keyboard.Numeric; }
        }

        public bool IsOnlyDecimal
        {
            get { return isOnlyDecimal; }
            // It picks the same numeric keyboard as IsOnlyNumbers; the two flags differ only in
            // the value stored.
            set { isOnlyDecimal = value; if (value) Keyboard = Keyboard.Numeric; }
        }
    }

    public class NativeButton : Button
    {
        public bool IsApplyBackground { get; set; }
    }

    public class NativeEditor : Editor
    {
    }

    public class NativeFrame : Frame
    {
    }

    /// <summary>A list row's frame; BgPlain and BgTournyPlain pick the plain club or tournament background.</summary>
    public class ClubListFrame : Frame
    {
        public bool BgPlain { get; set; }

        public bool BgTournyPlain { get; set; }
    }

    /// <summary>A player's avatar (round on the device).</summary>
    public class NativeProfileImage : Image
    {
    }

    public class NativeScrollView : ScrollView
    {
    }

    public class NativeViewCell : ViewCell
    {
    }

    /// <summary>A bar filled to ProgressValue out of MaxValue.</summary>
    public class NativeProgressbar : ContentView
    {
        /// <summary>
        /// Both properties share the Update callback, so a change to either one refreshes the fill.
        /// </summary>
        public static readonly BindableProperty MaxValueProperty =
            BindableProperty.Create(nameof(MaxValue), typeof(double), typeof(NativeProgressbar), 0d, propertyChanged: Update);

        public static readonly BindableProperty ProgressValueProperty =
            BindableProperty.Create(nameof(ProgressValue), typeof(double), typeof(NativeProgressbar), 0d, propertyChanged: Update);

        readonly ProgressBar bar = new ProgressBar();

        public NativeProgressbar()
        {
            Content = bar;
        }

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public double ProgressValue
        {
            get { return (double)GetValue(ProgressValueProperty); }
            set { SetValue(ProgressValueProperty, value); }
        }

        static void Update(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (NativeProgressbar)bindable;
            // ProgressBar.Progress is a fraction, so 30 of 120 gives 0.25; a MaxValue of 0 or less
            // gives 0 instead of dividing by it.
            view.bar.Progress = view.MaxValue > 0 ? view.ProgressValue / view.MaxValue : 0;
        }
    }

    /// <summary>A bar standing upright, filled to ProgressValue out of MaxValue.</summary>
    public class VerticalProgressBar : ContentView
    {
        public static readonly BindableProperty MaxValueProperty =
            BindableProperty.Create(nameof(MaxValue), typeof(int), typeof(VerticalProgressBar), 0, propertyChanged: Update);

        public static readonly BindableProperty ProgressValueProperty =
            BindableProperty.Create(nameof(ProgressValue), typeof(int), typeof(VerticalProgressBar), 0, propertyChanged: Update);

        /// <summary>
        /// Rotated by -90 degrees, so the bar fills from bottom to top.
        /// </summary>
        readonly ProgressBar bar = new ProgressBar { Rotation = -90 };

        public VerticalProgressBar()
        {
            Content = bar;
        }

        public int MaxValue
        {
            get { return (int)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public int ProgressValue
        {
            get { return (int)GetValue(ProgressValueProperty); }
            set { SetValue(ProgressValueProperty, value); }
        }

        static void Update(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (VerticalProgressBar)bindable;
            // The cast makes the division floating point: with two ints, 3 / 4 would be 0; as
            // doubles it is 0.75.
            view.bar.Progress = view.MaxValue > 0 ? (double)view.ProgressValue / view.MaxValue : 0;
        }
    }
}

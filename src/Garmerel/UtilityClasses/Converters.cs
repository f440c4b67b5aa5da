using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xamarin.Forms;

namespace Garmerel.UtilityClasses
{
    /// <summary>The image sources the converters share: a URL, a base64 image, or a file (art) name.</summary>
    static class ConverterImages
    {
        public static ImageSource FromText(string text, string fallback)
        {
            if (string.IsNullOrWhiteSpace(text))
                return fallback == null ? null : ImageSource.FromFile(fallback);
            if (text.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || text.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return ImageSource.FromUri(new Uri(text));
            var bytes = FromBase64(text);
            return bytes != null ? ImageSource.FromStream(() => new MemoryStream(bytes)) : ImageSource.FromFile(text);
        }

        public static byte[] FromBase64(string text)
        {
            if (text.Length < 64 || text.Length % 4 != 0)
                return null;
            var buffer = new byte[text.Length];
            return Convert.TryFromBase64String(text, buffer, out int written) ? buffer.Take(written).ToArray() : null;
        }

        public static double ToDouble(object value)
        {
            double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out double number);
            return number;
        }

        public static bool IsTrue(object value)
        {
            var text = Convert.ToString(value, CultureInfo.InvariantCulture)?.Trim();
            return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase) || string.Equals(text, "Y", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A UTC date/time text as the device's local date/time.</summary>
        public static DateTime? ToLocal(object value)
        {
            if (value is DateTime dateTime)
                return DateTime.SpecifyKind(dateTime, DateTimeKind.Utc).ToLocalTime();
            if (DateTime.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out DateTime utc))
                return DateTime.SpecifyKind(utc, DateTimeKind.Utc).ToLocalTime();
            return null;
        }
    }

    /// <summary>Chips in the short form (K/M/B); a blinds text "5/10" gets each part shortened.</summary>
    public class DoubleToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return "";
            if (value is string text && text.Contains("/"))
                return string.Join("/", text.Split('/').Select(part => ModCommon.ToKMB(ConverterImages.ToDouble(part))));
            return ModCommon.ToKMB(ConverterImages.ToDouble(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>Amounts in the game details, in full with up to two decimals.</summary>
    public class GameDetailsDoubleToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value == null ? "" : ConverterImages.ToDouble(value).ToString("#,0.##", CultureInfo.InvariantCulture);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>An avatar from its URL or base64 text; the default avatar when there is none.</summary>
    public class ProfileImageFromURL : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            ConverterImages.FromText(value as string, "ProfileImage1.png");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A club logo (or any picture) from its URL or base64 text.</summary>
    public class ImageFromURL : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            ConverterImages.FromText(value as string, null);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A picture sent as base64 text.</summary>
    public class BinaryStringToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var bytes = value is string text ? ConverterImages.FromBase64(text) : value as byte[];
            return bytes == null ? null : ImageSource.FromStream(() => new MemoryStream(bytes));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>Hidden (opacity 0) while the value equals the parameter, else shown.</summary>
    public class OpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            ConverterImages.ToDouble(value) == ConverterImages.ToDouble(parameter) ? 0d : 1d;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }

    /// <summary>A tournament's late-registration flag ("1"/"true") as a bool.</summary>
    public class LateRegConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => ConverterImages.IsTrue(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A tournament's rebuy/add-on flag ("1"/"true") as a bool.</summary>
    public class RebuyAddonsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => ConverterImages.IsTrue(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A UTC time as the device's local time of day.</summary>
    public class UTCTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            ConverterImages.ToLocal(value)?.ToString("HH:mm", CultureInfo.InvariantCulture) ?? value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A UTC date and time as the device's local date and time.</summary>
    public class UTCDateTimeToDeviceDateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            ConverterImages.ToLocal(value)?.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture) ?? value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A club MTT's UTC start as the device's local date and time.</summary>
    public class UTCDateTimeToDeviceDateTimeConverterClubMTT : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            ConverterImages.ToLocal(value)?.ToString("MM/dd HH:mm", CultureInfo.InvariantCulture) ?? value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>True for the member-list column (Rake, Winnings, Hands, Buy-In) that the parameter names.</summary>
    public class MemberMenuToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            string.Equals(value?.ToString(), parameter?.ToString(), StringComparison.OrdinalIgnoreCase);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A checkbox's ticked state as its tick picture.</summary>
    public class BooleanToStringConverterForCheckbox : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is bool b && b ? "IconTick2" : "";

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A VIP card picture, the default card when there is none.</summary>
    public class SetDefaultVIPImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            string.IsNullOrWhiteSpace(value as string) ? "PlatinumCard" : value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>The "purchase Black Card" hint shows while the player holds no black card.</summary>
    public class BlackCardVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            (value?.ToString() ?? "").IndexOf("black", StringComparison.OrdinalIgnoreCase) < 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A frame shows when it has something to show.</summary>
    public class FrameVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !string.IsNullOrWhiteSpace(value?.ToString());

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A slider mark is highlighted when the slider stands on it (the parameter is the mark's index).</summary>
    public class StringToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            Math.Round(ConverterImages.ToDouble(value)) == ConverterImages.ToDouble(parameter) ? Color.White : Color.Gray;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A player still holding chips is shown white, one out of chips grey.</summary>
    public class WinnerTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            ConverterImages.ToDouble(value) > 0 ? Color.White : Color.Gray;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A card's picture name (ModCommon.GetCard) as its picture; none for no card.</summary>
    public class CardConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            string.IsNullOrWhiteSpace(value as string) ? null : ImageSource.FromFile((string)value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>Shown for a non-zero, non-empty value.</summary>
    public class IntToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is string text ? !string.IsNullOrWhiteSpace(text) && text != "0" : ConverterImages.ToDouble(value) != 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>The players' cards show only in the showdown round.</summary>
    public class ShowdownView : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            string.Equals(value?.ToString(), GameActionStatus.SHOWDOWN.ToString(), StringComparison.OrdinalIgnoreCase)
            || value?.ToString() == ((int)GameActionStatus.SHOWDOWN).ToString();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A betting round's code (GameActionStatus) as its name.</summary>
    public class HandHistoryGameStatus : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            int.TryParse(value?.ToString(), out int code) && Enum.IsDefined(typeof(GameActionStatus), code) ? ((GameActionStatus)code).ToString() : value?.ToString();

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>The pre-flop round has no board and no pot line.</summary>
    public class HandHistoryHidePreflop : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            !(int.TryParse(value?.ToString(), out int code) && code == (int)GameActionStatus.PREFLOP);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>The board card at the parameter's index (0-4) of the round's cards ("n,n,n"), or none.</summary>
    public class HandHistoryFaceCards : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var cards = (value?.ToString() ?? "").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int index = (int)ConverterImages.ToDouble(parameter);
            if (index >= cards.Length || !int.TryParse(cards[index], out int card) || card < 0)
                return null;
            return ImageSource.FromFile(ModCommon.GetCard(card));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A seat's position code (PlayerGamePosition) as its icon.</summary>
    public class HandHistoryPlayerPosition : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            int.TryParse(value?.ToString(), out int code) && Enum.IsDefined(typeof(PlayerGamePosition), code)
                ? ImageSource.FromFile("Icon" + (PlayerGamePosition)code) : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A player's action code (GameActionType) as its icon.</summary>
    public class HandHistoryPlayerAction : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            int.TryParse(value?.ToString(), out int code) && Enum.IsDefined(typeof(GameActionType), code)
                ? ImageSource.FromFile("Icon" + (GameActionType)code) : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A hand's start (UTC) as the device's local date and time.</summary>
    public class HandHistoryStartDate : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            ConverterImages.ToLocal(value)?.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture) ?? value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A report row's start (UTC) as the device's local date (parameter "Date") or time ("Time").</summary>
    public class ReportDateAndTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            ConverterImages.ToLocal(value)?.ToString(parameter as string == "Time" ? "HH:mm" : "dd/MM/yyyy", CultureInfo.InvariantCulture) ?? value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A report's balance: green for a win or even, red for a loss.</summary>
    public class ReportChipsColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            ConverterImages.ToDouble(value) < 0 ? Color.FromHex("#E53935") : Color.FromHex("#43A047");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>A report row with a table shows the arrow that opens its details.</summary>
    public class ReportDetailsImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            string.IsNullOrWhiteSpace(value as string) ? null : ImageSource.FromFile("IconArrow");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

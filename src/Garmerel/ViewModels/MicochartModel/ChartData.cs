using Garmerel.Models;
using Microcharts;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Garmerel.ViewModels.MicochartModel
{
    /// <summary>
    /// The career graph: one point a day ("D"), a week ("L", weeks start on Monday) or a month ("M") from the
    /// first day to the last. The server sends the periods that have hands, Key "yyyy-MM-dd" (the day or the
    /// week's Monday) or "yyyy-MM" and Value the chips won; the other periods are 0.
    /// </summary>
    public static class ChartData
    {
        public static Chart[] GetGraphData(CareerGraphData graphData, string reportType, DateTime startDay, DateTime endDay)
        {
            if (graphData == null)
                return null;
            var entries = new List<Entry>();
            for (DateTime day = PeriodStart(startDay.Date, reportType); day <= endDay.Date; day = reportType == "M" ? day.AddMonths(1) : day.AddDays(reportType == "L" ? 7 : 1))
            {
                string key = day.ToString(reportType == "M" ? "yyyy-MM" : "yyyy-MM-dd", CultureInfo.InvariantCulture);
                var point = graphData.FirstOrDefault(p => p.Key == key);
                float value = 0;
                if (point != null)
                    float.TryParse(point.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
                entries.Add(new Entry(value) { Label = key, ValueLabel = value.ToString("0.##", CultureInfo.InvariantCulture) });
            }
            return new Chart[] { new LineChart { Entries = entries } };
        }

        static DateTime PeriodStart(DateTime day, string reportType)
        {
            if (reportType == "M")
                return new DateTime(day.Year, day.Month, 1);
            if (reportType == "L")
                return day.AddDays(-(((int)day.DayOfWeek + 6) % 7));
            return day;
        }
    }
}

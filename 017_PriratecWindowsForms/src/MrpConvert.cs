/*
 * Converts loosely typed values, such as database fields, into double, DateTime, bool and int,
 * mapping DBNull and unparseable input to fixed defaults instead of throwing.
 */
namespace Priratec.Windows.Forms
{
    using System;

    public class MrpConvert
    {
        public static double AsDouble(object value)
        {
            double result = 0;
            if (value == DBNull.Value)
            {
                result = 0;
            }
            else
            {
                // Parses the string form with the current culture; null becomes an empty string
                // and fails to parse, giving 0.
                if (!double.TryParse(Convert.ToString(value), out result))
                {
                    result = 0;
                }
            }

            return result;
        }

        public static DateTime AsDatetime(object value)
        {
            DateTime dt=new DateTime();
            if (value == DBNull.Value)
            {
                dt = Convert.ToDateTime("1899-12-31 00:00:00");
            }
            else
            {
                // On failure dt becomes DateTime.MinValue, not the 1899-12-31 date used for
                // DBNull.
                DateTime.TryParse(Convert.ToString(value), out dt);
            }
            return dt;
        }

        public static bool DatetimeNotZero(object value)
        {
            DateTime dt = new DateTime();
            if (value == DBNull.Value)
            {
                dt = Convert.ToDateTime("1899-12-31 00:00:00");
            }
            else
            {
                DateTime.TryParse(Convert.ToString(value), out dt);
            }
            // The threshold is 1900-01-10. DBNull and unparseable values fall below it, and
            // exactly 1900-01-10 also returns false.
            DateTime zero = Convert.ToDateTime("1899-12-31 00:00:00").AddDays(10);
            return dt > zero;
        }

        public static int AsInteger(object value)
        {
            int result = 0;
            if (value == DBNull.Value)
            {
                return result;
            }
            int converted = 0;
            if (!string.IsNullOrEmpty(Convert.ToString(value)))
            {
                try
                {
                    // Going through decimal accepts fractional text and rounds to even, so "2.5"
                    // gives 2 and "3.7" gives 4. Format or overflow errors yield 0.
                    converted = Convert.ToInt32(Convert.ToDecimal(value));
                }
                catch
                {
                    converted = 0;
                }
            }
            return converted;
        }
    }
}

namespace Priratec.Windows.Forms
{
    using System;

    public class MrpConvert
    {
        public static double AsDouble(object value)
        {
            double num = 0;
            if (value == DBNull.Value)
            {
                num = 0;
            }
            else
            {
                if (!double.TryParse(Convert.ToString(value), out num))
                {
                    num = 0;
                }
            }

            return num;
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
            DateTime zero = Convert.ToDateTime("1899-12-31 00:00:00").AddDays(10);
            return dt > zero;
        }

        public static int AsInteger(object value)
        {
            int num = 0;
            if (value == DBNull.Value)
            {
                return num;
            }
            int num3 = 0;
            if (!string.IsNullOrEmpty(Convert.ToString(value)))
            {
                try
                {
                    num3 = Convert.ToInt32(Convert.ToDecimal(value));
                }
                catch
                {
                    num3 = 0;
                }
            }
            num = num3;
            return num;
        }
    }
}

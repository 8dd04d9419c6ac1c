/*
 * Declares the delegate type and event-argument class that carry a Centigrade and Fahrenheit value
 * pair for TemperatureConverterCtl3's Export event.
 */
using System;

namespace DalvaTia
{
    public partial class TemperatureConverterCtl3
    {
        public delegate void ExportDelegate(object sender, ExportEventArgs e);

        public class ExportEventArgs : EventArgs
        {
            public double CentigradeValue;
            public double FahrenheitValue;

            public ExportEventArgs(double centigradeValue, double fahrenheitValue)
            {
                CentigradeValue = centigradeValue;
                FahrenheitValue = fahrenheitValue;
            }
        }
    }
}

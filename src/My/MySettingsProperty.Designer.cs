namespace ShortestRoute.My
{
    using System.ComponentModel.Design;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    internal static class MySettingsProperty
    {
        internal static MySettings Settings
        {
            get
            {
                return MySettings.Default;
            }
        }
    }
}

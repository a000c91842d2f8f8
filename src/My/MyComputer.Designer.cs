namespace ShortestRoute.My
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    internal class MyComputer : Microsoft.VisualBasic.Devices.Computer
    {
        public MyComputer()
        {
        }
    }
}

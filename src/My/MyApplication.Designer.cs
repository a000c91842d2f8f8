namespace ShortestRoute.My
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;

    internal class MyApplication : Microsoft.VisualBasic.ApplicationServices.ApplicationBase
    {
        public MyApplication()
        {
        }
    }
}

// Stand-in for what the Silverlight build generates from App.xaml and MainPage.xaml. See README.
using System;
using System.Windows;
using System.Windows.Controls;

namespace SilverlightClient
{
    public partial class App
    {
        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SilverlightClient;component/App.xaml", UriKind.Relative));
        }
    }

    public partial class MainPage
    {
        internal Grid LayoutRoot;
        internal DataGrid dataGrid;

        public void InitializeComponent()
        {
            Application.LoadComponent(this, new Uri("/SilverlightClient;component/MainPage.xaml", UriKind.Relative));
            LayoutRoot = (Grid)FindName("LayoutRoot");
            dataGrid = (DataGrid)FindName("dataGrid");
        }
    }
}

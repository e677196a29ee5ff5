using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SilverlightClient
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);
        }

        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // The reply arrives on a background thread, so the grid is only updated through the
            // dispatcher; a failure is thrown there, so the App's UnhandledException reports it.
            ServiceContracts.RESTUtil.GetListAsync<ServiceContracts.InfoItem>("http://localhost:2890",ServiceContracts.IService1Uri.GetComplexData,list =>
                {
                    this.Dispatcher.BeginInvoke(() =>
                    {
                        dataGrid.ItemsSource = list;
                    });       
                }, error =>
                {
                    this.Dispatcher.BeginInvoke(() =>
                    {
                        throw error;
                    });
                });
        }
    }
}

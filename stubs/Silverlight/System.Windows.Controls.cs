// Stand-in for the Silverlight plug-in's controls that SilverlightClient's pages use. See README.
using System;
using System.Collections;
using System.Linq;

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
    }

    public class Grid : FrameworkElement
    {
    }

    public class DataGrid : FrameworkElement
    {
        private IEnumerable itemsSource;

        /// <summary>
        /// Where the plug-in would draw the rows, the stand-in prints one line per row: the item's
        /// public properties as "Name: value".
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                itemsSource = value;
                foreach (object item in value)
                {
                    Console.WriteLine(string.Join(", ", item.GetType().GetProperties().Select(p => p.Name + ": " + p.GetValue(item, null))));
                }
            }
        }
    }
}

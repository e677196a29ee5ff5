using System.Collections.Generic;
using ServiceContracts;

namespace WCFService
{
    public class Service1 : IService1
    {
        public string GetData(int value)
        {
            return "You entered: " + value;
        }

        public List<InfoItem> GetComplexData()
        {
            var items = new List<InfoItem>();
            for (int id = 1; id <= 5; id++)
            {
                items.Add(new InfoItem() { Id = id, Description = "Number " + id });
            }
            return items;
        }
    }
}

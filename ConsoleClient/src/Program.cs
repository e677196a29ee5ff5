/*
 * Passes the localhost:2890 base address and the GetComplexData route to RESTUtil.GetList for
 * InfoItem records, then prints each record's Id and Description.
 */
using System;
using ServiceContracts;

namespace ConsoleClient
{
    class Program
    {
        static void Main(string[] args)
        {
            var items = RESTUtil.GetList<InfoItem>("http://localhost:2890", IService1Uri.GetComplexData);

            foreach (var item in items)
            {
                Console.WriteLine("Id: {0}, Description: {1}", item.Id, item.Description);
            }
        }
    }
}

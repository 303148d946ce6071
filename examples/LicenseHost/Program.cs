using System;
using System.Windows.Forms;
using App;
using dranolix.Licensing;

namespace LicenseHost
{
    /// <summary>
    /// A host of the licensing library: LicenseHost [productId [activationType]]. Without a product
    /// id it lists the products. With one it creates the licence dialog for that product, prints
    /// each status the dialog raises, runs the startup check, shows the dialog and ends when the
    /// user closes it.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                foreach (string id in ProductRegistry.GetProducts().Keys)
                    Console.WriteLine(id + "\t" + ProductRegistry.GetProductName(id));
                return;
            }
            NetLicenseForm form = new NetLicenseForm(args[0], ProductRegistry.GetValidationKey(args[0]));
            if (args.Length > 1)
                form.ActivationType = int.Parse(args[1]);
            bool shown = false;
            form.LicStatus += (sender, e) =>
            {
                Console.WriteLine("LicStatus: " + e.Result);
                // Closing the dialog hides it and raises the refreshed status: the host then ends.
                if (shown && !form.Visible)
                    form.CloseNetLicenseForm();
            };
            Console.WriteLine("CheckLicense: " + form.CheckLicense());
            shown = true;
            form.Show();
            if (form.Visible)
                Application.Run(form);
        }
    }
}

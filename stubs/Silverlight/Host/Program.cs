// Stands in for the browser page that hosts the Silverlight application. It opens the page for the
// CRM server (appSettings ServerUrl), starts the application assembly found in this program's folder
// (appSettings Application) and then reads typed lines:
//   show                        prints what the page shows (views, text boxes, grids, lists, buttons)
//   click <button text>         clicks the first visible, enabled button with that content
//   type <element name> <text>  types into a text box ("\n" gives a line break), sets a check box
//                               (true/false), a date picker, or chooses a list/combo item by its text
//   pick <element name> <row>   selects a row of a grid, list, combo box or tab control; rows count
//                               from 0, as show numbers them ([0], [1], ...; "*" marks the selection)
//   quit                        ends the program
// After each command it waits until the UI thread and the service calls are done (at most 30 s).
using System;
using System.Configuration;
using Silverlight.Hosting;

namespace Silverlight.Host
{
    static class Program
    {
        const int QuietMs = 300, SettleTimeoutMs = 30000;

        static int Main()
        {
            string server = ConfigurationManager.AppSettings["ServerUrl"] ?? "http://127.0.0.1:5555";
            string app = ConfigurationManager.AppSettings["Application"] ?? "GalviVia.UI.Shell";
            HostPage.Open(server);
            HostPage.StartApplication(app);
            HostPage.WaitIdle(QuietMs, SettleTimeoutMs);
            Console.WriteLine("Ready: show | click <button text> | type <name> <text> | pick <name> <row> | quit");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0) continue;
                string[] parts = line.Split(new[] { ' ' }, 3);
                string cmd = parts[0].ToLowerInvariant();
                if (cmd == "quit") break;
                try
                {
                    if (cmd == "show") Console.Write(HostPage.Show());
                    else if (cmd == "click" && parts.Length > 1)
                    {
                        string text = line.Substring(5).Trim();
                        if (!HostPage.Click(text)) Console.WriteLine("No enabled button: " + text);
                    }
                    else if (cmd == "type" && parts.Length > 1)
                    {
                        string text = parts.Length > 2 ? parts[2].Replace("\\n", "\n") : "";
                        if (!HostPage.Type(parts[1], text)) Console.WriteLine("Nothing to type into: " + parts[1]);
                    }
                    else if (cmd == "pick" && parts.Length > 2)
                    {
                        int row;
                        if (!int.TryParse(parts[2], out row) || !HostPage.Pick(parts[1], row)) Console.WriteLine("Cannot pick row " + parts[2] + " of " + parts[1]);
                    }
                    else Console.WriteLine("Unknown command: " + line);
                }
                catch (Exception ex) { Console.WriteLine("Error: " + ex.Message); }
                HostPage.WaitIdle(QuietMs, SettleTimeoutMs);
                Console.Out.Flush();
            }
            Environment.Exit(0);
            return 0;
        }
    }
}

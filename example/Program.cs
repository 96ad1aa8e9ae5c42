using System;
using System.Collections.Generic;
using System.IO;

namespace ZenneRel.Example
{
    /// <summary>
    /// A client program of the library, run on the ERP stand-in. It derives from the service as a host
    /// program does, to log in behind the licence check: the stand-in has no HASP key.
    /// </summary>
    internal class Program : ZenneRelService
    {
        private static void Main()
        {
            string optimaPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "optima");

            // The public login checks the licence, which a licensed program can't pass without a key.
            try
            {
                new ZenneRelService().Login("WelbelioO!BriroVia", "ADMIN", "", "Przyklad", optimaPath, null, out _);
            }
            catch (Exception e)
            {
                Console.WriteLine("Public login refused: " + e.Message);
            }

            OptimaLoginAuto("ADMIN", "", "Przyklad", optimaPath, null, out _);
            var service = new Program();
            Console.WriteLine("Company: " + service.FirmName + ", API version: " + AppVersion);

            // The host's part, in the ERP itself: a warehouse and a customer.
            var session = ilogin.CreateSession();
            var warehouse = (CDNHlmn.MagazynClass)((CDNBase.ICollection)session.CreateObject("CDN.Magazyny", null)).AddNew(null);
            warehouse.Symbol = "MAG1";
            var customer = (CDNHeal.KontrahentClass)((CDNBase.ICollection)session.CreateObject("CDN.Kontrahenci", null)).AddNew(null);
            customer.Kod = "NABYWCA";
            session.Save();

            int articleId = service.SaveArticle(new AocsArticle { Kod = "TOWAR-1", Nazwa = "Towar przykładowy" });
            Console.WriteLine("SaveArticle: card id " + articleId);

            var invoice = service.AocsDocumentTypeDic[AocsDocument.DocumentTypes.FS];
            var document = service.AddDocument(new AocsDocument
            {
                DocumentType = AocsDocument.DocumentTypes.FS,
                MagazynZrodlowy = "MAG1",
                Elementy = new List<AocsDocumentElement> { new AocsDocumentElement { Kod = "TOWAR-1", ElemIlosc = 2, ElemCena = 10m } }
            }, invoice.OptimaKind, invoice.OptimaDocumentType, false, customer.ID, customer.ID, false, false, 1, true, 0);
            Console.WriteLine("AddDocument: " + document.NumerPelny + " (id " + document.ID + ")");

            service.Logout();
            Console.WriteLine("Logged out, company: '" + service.FirmName + "'");
        }
    }
}

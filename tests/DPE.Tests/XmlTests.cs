/*
 * The tests run the calculation from the maison.xml file, copied into a temporary folder, and
 * check the files it writes. They also check that reading fails on a code that is not in the enum.
 * Each call to Dossier gives a new folder, so no run reads another run's files.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace DPE.Tests
{
    public class XmlTests
    {
        private static string Dossier()
        {
            return Directory.CreateTempSubdirectory().FullName + Path.DirectorySeparatorChar;
        }

        [Fact]
        public void Run_from_XML_ecrit_l_entree_et_les_deux_sorties()
        {
            string dossier = Dossier();
            // Run_from_XML is given a bare file name and reads it from Output_path, so the file is
            // copied there first.
            File.Copy(Path.Combine(AppContext.BaseDirectory, "maison.xml"), dossier + "maison.xml");
            APIFacade api = new APIFacade() { Output_path = dossier };

            api.Run_from_XML("maison.xml");

            // entree.xml reads back to the same building: written again, it gives the same file.
            APIFacade relu = new APIFacade() { Output_path = Dossier() };
            relu.readXml(dossier + "entree.xml");
            relu.writeEntree();
            // Writing back the entree.xml that was read must reproduce its text exactly, which
            // proves that reading loses nothing.
            Assert.Equal(File.ReadAllText(dossier + "entree.xml"), File.ReadAllText(relu.Output_path + "entree.xml"));

            XElement projet = XDocument.Load(dossier + "sortie.xml").Root;
            Assert.Equal("Projet", projet.Name.LocalName);
            // The root must hold only these two elements, in this order.
            Assert.Equal(new[] { "Sortie_Batiment", "Sortie_Batiment_depensier" }, projet.Elements().Select(e => e.Name.LocalName));
            Assert.Equal(api.sortie_projet.Cch, (double)projet.Element("Sortie_Batiment").Element("Consommations").Element("Cch"));
        }

        [Fact]
        public void Un_code_hors_enum_est_refuse_a_la_lecture()
        {
            string fichier = Dossier() + "maison.xml";
            string maison = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "maison.xml"));
            // Only the type_logement code changes, so the expected throw can come only from that
            // value.
            File.WriteAllText(fichier, maison.Replace("<type_logement>1</type_logement>", "<type_logement>9</type_logement>"));

            Assert.Throws<InvalidOperationException>(() => new APIFacade().readXml(fichier));
        }
    }
}

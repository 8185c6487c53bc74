using System;
using System.IO;
using DPE;
using DPE.DataClasses;

/// <summary>
/// Calcule le DPE d'un fichier d'entrée : dotnet run --project example -- DOSSIER FICHIER.xml
/// </summary>
class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 2)
        {
            Console.Error.WriteLine("Usage : dotnet run --project example -- DOSSIER FICHIER.xml");
            return 1;
        }
        // APIFacade joins Output_path and the file names by concatenation.
        APIFacade api = new APIFacade() { Output_path = Path.TrimEndingDirectorySeparator(args[0]) + Path.DirectorySeparatorChar };
        api.Run_from_XML(args[1]);

        Afficher("Occupation conventionnelle", api.sortie_projet);
        Afficher("Occupation dépensière", api.sortie_projet_depensier);
        Console.WriteLine("Écrits : " + api.Output_path + "entree.xml et " + api.Output_path + "sortie.xml");
        return 0;
    }

    static void Afficher(string occupation, Sortie_batiment sortie)
    {
        Console.WriteLine("{0} : Bch {1:F0} kWh, Cch {2:F0} kWh, Cecs {3:F0} kWh, Ctotal {4:F0} kWh EP", occupation, sortie.Bch, sortie.Cch, sortie.Cecs, sortie.Ctotal);
    }
}

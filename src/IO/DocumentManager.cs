using System.IO;
using BizDraw.Core;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;

namespace BizDraw.IO
{
    /// <summary>
    /// Classe statique servant pour la sauvegarde et le chargement des documents
    /// </summary>
    [ComVisible(true)]
    public static class DocumentManager
    {
        /// <summary>
        /// Charge un document depuis un fichier
        /// </summary>
        /// <param name="fileName">Chemin vers le fichier</param>
        public static Document Load(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException(string.Format("Le fichier {0} n'existe pas ou a été supprimé", fileName));

            // Instanciation du sérializer
            BinaryFormatter b = new BinaryFormatter();

            // Ouverture du fichier
            FileStream file = File.OpenRead(fileName);

            // Déserialisation
            Document doc = b.Deserialize(file) as Document;

            // Le document qu'on vientt juste de charger est par définition déjà sauvegardé
            // On met à faux la propriété IsDirty
            doc.SetDirtyFlag(false);

            // Préparation des objets
            // Un objet désérialisé n'a pas de circonstance
            foreach(BizDraw.Objects.DrawObject obj in doc.Items)
            {
                doc.Items.PrepareObject(obj);
            }
            

            // Fermeture du fichier
            file.Close();

            // Libération des ressources du fichier
            file = null;
            b = null;

            return doc;
        }

        /// <summary>
        /// Enregistre un document sous forme de fichier sur le système
        /// </summary>
        /// <param name="doc">Document à enregistrer</param>
        /// <param name="fileName">Chemin vers le fichier</param>
        public static void Save(Document doc, string fileName)
        {
            // Instanciation du sérializer
            BinaryFormatter b = new BinaryFormatter();

            // Ouverture ou création du fichier
            FileStream file = File.Open(fileName, FileMode.Create);

            // Sérialisation
            b.Serialize(file, doc);

            doc.SetDirtyFlag(false);

            // Fermeture 
            file.Close();
            // Libération des ressources
            file = null;
            b = null;
        }
    }
}

using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using BizDraw.Core;
using System.Runtime.Serialization;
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

            // Instanciation du sérializer, qui ne lit que les types d'un document
            BinaryFormatter b = new BinaryFormatter();
            b.Binder = new DocumentBinder();

            // Ouverture du fichier
            FileStream file = File.OpenRead(fileName);

            // Déserialisation
            Document doc;
            try
            {
                // Every type name in the stream passes through DocumentBinder first, so a file
                // naming any other type fails here with a SerializationException. A root of
                // another type from this assembly fails the cast.
                doc = (Document)b.Deserialize(file);
            }
            finally
            {
                // Fermeture du fichier
                file.Close();
            }

            // Le document qu'on vientt juste de charger est par définition déjà sauvegardé
            // On met à faux la propriété IsDirty
            doc.SetDirtyFlag(false);

            // Préparation des objets
            // Un objet désérialisé n'a pas de circonstance
            foreach(BizDraw.Objects.DrawObject obj in doc.Items)
            {
                doc.Items.PrepareObject(obj);
            }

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
            try
            {
                b.Serialize(file, doc);
            }
            finally
            {
                // Fermeture 
                file.Close();
            }

            // This is reached only if Serialize did not throw, so a failed save leaves the
            // document marked dirty. FileMode.Create has already truncated the file by then.
            doc.SetDirtyFlag(false);

            // Libération des ressources
            file = null;
            b = null;
        }

        /// <summary>
        /// Ne laisse un fichier nommer que les types dont un document est fait : ceux de cet
        /// assemblage et les valeurs de dessin de ses objets. Tout autre type est refusé avant
        /// d'être créé. Le délégué que la liste des objets enregistre avec son événement est lu
        /// comme un gestionnaire vide ; le document abonne le sien en se désérialisant.
        /// </summary>
        private sealed class DocumentBinder : SerializationBinder
        {
            private static readonly Type[] drawingTypes = { typeof(Bitmap), typeof(Color), typeof(Font), typeof(FontStyle), typeof(GraphicsUnit), typeof(Rectangle) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the simple assembly name is compared, so version, culture and key in the
                // stream are ignored.
                string assembly = new AssemblyName(assemblyName).Name;
                Type type = null;
                if (assembly == typeof(Document).Assembly.GetName().Name)
                    type = typeof(Document).Assembly.GetType(typeName);
                else if (assembly == typeof(Color).Assembly.GetName().Name)
                    type = Array.Find(drawingTypes, t => t.FullName == typeName);
                else if (assembly == typeof(object).Assembly.GetName().Name && (typeName.StartsWith("System.DelegateSerializationHolder") || typeName == "System.Reflection.MemberInfoSerializationHolder"))
                    type = typeof(EmptyHandler);
                // Throwing here refuses the type before any instance of it is created.
                if (type == null)
                    throw new SerializationException(string.Format("Le type {0} n'a pas sa place dans un document", typeName));
                return type;
            }
        }

        /// <summary>
        /// Ce que DocumentBinder lit à la place d'un délégué : un gestionnaire qui ne fait rien.
        /// </summary>
        [Serializable]
        private sealed class EmptyHandler : ISerializable, IObjectReference
        {
            /// <summary>
            /// The formatter calls this constructor for ISerializable types. Every stored field is
            /// ignored, so no target or method is read from the file.
            /// </summary>
            private EmptyHandler(SerializationInfo info, StreamingContext context)
            {
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
            }

            /// <summary>
            /// The formatter puts this returned handler wherever the delegate was referenced.
            /// </summary>
            public object GetRealObject(StreamingContext context)
            {
                return new EventHandler(Ignore);
            }

            private static void Ignore(object sender, EventArgs e)
            {
            }
        }
    }
}

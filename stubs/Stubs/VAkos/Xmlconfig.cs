// Stand-in for VAkos.Xmlconfig, outside code that no registry serves: only the members that
// SyroTec calls. Keeps named settings in an XML file, one element per section and key.
using System;
using System.IO;
using System.Xml;

namespace VAkos
{
    public class Xmlconfig : IDisposable
    {
        private readonly string _file;
        private readonly XmlDocument _doc = new XmlDocument();

        /// <summary>
        /// Opens the file; a missing file starts empty when create is true, else throws.
        /// </summary>
        public Xmlconfig(string file, bool create)
        {
            _file = file;
            if (File.Exists(file))
                _doc.Load(file);
            else if (create)
                _doc.AppendChild(_doc.CreateElement("Settings"));
            else
                throw new FileNotFoundException("Finner ikke " + file, file);
        }

        public ConfigSetting Settings => new ConfigSetting(_doc.DocumentElement);

        /// <summary>
        /// Writes the settings to the file.
        /// </summary>
        public void Commit()
        {
            _doc.Save(_file);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// One section or key. A name that is not there yet is made on first use; it reaches the file
    /// only on Commit.
    /// </summary>
    public class ConfigSetting
    {
        private readonly XmlElement _element;

        internal ConfigSetting(XmlElement element)
        {
            _element = element;
        }

        public ConfigSetting this[string name]
        {
            get
            {
                XmlElement child = _element[name];
                if (child == null)
                    child = (XmlElement)_element.AppendChild(_element.OwnerDocument.CreateElement(name));
                return new ConfigSetting(child);
            }
        }

        public string Value
        {
            get => _element.InnerText;
            set => _element.InnerText = value;
        }
    }
}

using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Configuration;
using System.Configuration.Internal;
using System.Resources;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Commons
{
    public abstract partial class TSettingsObject : ICloneable
    {
    }

    public abstract partial class TSettingsSectionHandler : IConfigurationSectionHandler
    {
    }

    public partial class TUserSettings
    {
    }

    /// <summary>
    /// The classes below are distinct ConfigurationException subtypes, so that callers can catch
    /// each settings failure separately. Each one only forwards the base constructors unchanged.
    /// </summary>
    public class EConfigurationSection : ConfigurationException
    {
        public EConfigurationSection()
        {
        }

        public EConfigurationSection(string message) : base(message)
        {
        }

        public EConfigurationSection(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// This overload and the other node-taking overloads attach the offending XML node, so the
        /// base exception can report where in the file the error is.
        /// </summary>
        public EConfigurationSection(string message, XmlNode node) : base(message, node)
        {
        }

        public EConfigurationSection(string message, Exception inner, XmlNode node) : base(message, inner, node)
        {
        }

        /// <summary>
        /// This overload and the other filename overloads take the file name and line number
        /// directly, for errors raised without a parsed node.
        /// </summary>
        public EConfigurationSection(string message, string filename, int line) : base(message, filename, line)
        {
        }

        public EConfigurationSection(string message, Exception inner, string filename, int line) : base(message, inner, filename, line)
        {
        }
    }

    /// <summary>
    /// Used for failures while resolving the assembly that holds a section handler.
    /// </summary>
    public class EConfigurationSectionHandlerAssembly : ConfigurationException
    {
        public EConfigurationSectionHandlerAssembly()
        {
        }

        public EConfigurationSectionHandlerAssembly(string message) : base(message)
        {
        }

        public EConfigurationSectionHandlerAssembly(string message, Exception inner) : base(message, inner)
        {
        }

        public EConfigurationSectionHandlerAssembly(string message, XmlNode node) : base(message, node)
        {
        }

        public EConfigurationSectionHandlerAssembly(string message, Exception inner, XmlNode node) : base(message, inner, node)
        {
        }

        public EConfigurationSectionHandlerAssembly(string message, string filename, int line) : base(message, filename, line)
        {
        }

        public EConfigurationSectionHandlerAssembly(string message, Exception inner, string filename, int line) : base(message, inner, filename, line)
        {
        }
    }

    /// <summary>
    /// Used for failures raised by a section handler itself.
    /// </summary>
    public class EConfigurationSectionHandler : ConfigurationException
    {
        public EConfigurationSectionHandler()
        {
        }

        public EConfigurationSectionHandler(string message) : base(message)
        {
        }

        public EConfigurationSectionHandler(string message, Exception inner) : base(message, inner)
        {
        }

        public EConfigurationSectionHandler(string message, XmlNode node) : base(message, node)
        {
        }

        public EConfigurationSectionHandler(string message, Exception inner, XmlNode node) : base(message, inner, node)
        {
        }

        public EConfigurationSectionHandler(string message, string filename, int line) : base(message, filename, line)
        {
        }

        public EConfigurationSectionHandler(string message, Exception inner, string filename, int line) : base(message, inner, filename, line)
        {
        }
    }

    /// <summary>
    /// Used when a handler type does not provide the expected interface.
    /// </summary>
    public class EConfigurationSectionHandlerInterface : ConfigurationException
    {
        public EConfigurationSectionHandlerInterface()
        {
        }

        public EConfigurationSectionHandlerInterface(string message) : base(message)
        {
        }

        public EConfigurationSectionHandlerInterface(string message, Exception inner) : base(message, inner)
        {
        }

        public EConfigurationSectionHandlerInterface(string message, XmlNode node) : base(message, node)
        {
        }

        public EConfigurationSectionHandlerInterface(string message, Exception inner, XmlNode node) : base(message, inner, node)
        {
        }

        public EConfigurationSectionHandlerInterface(string message, string filename, int line) : base(message, filename, line)
        {
        }

        public EConfigurationSectionHandlerInterface(string message, Exception inner, string filename, int line) : base(message, inner, filename, line)
        {
        }
    }

    /// <summary>
    /// Used when settings are accessed before anything has been loaded.
    /// </summary>
    public class EConfigurationNotLoaded : ConfigurationException
    {
        public EConfigurationNotLoaded()
        {
        }

        public EConfigurationNotLoaded(string message) : base(message)
        {
        }

        public EConfigurationNotLoaded(string message, Exception inner) : base(message, inner)
        {
        }

        public EConfigurationNotLoaded(string message, XmlNode node) : base(message, node)
        {
        }

        public EConfigurationNotLoaded(string message, Exception inner, XmlNode node) : base(message, inner, node)
        {
        }

        public EConfigurationNotLoaded(string message, string filename, int line) : base(message, filename, line)
        {
        }

        public EConfigurationNotLoaded(string message, Exception inner, string filename, int line) : base(message, inner, filename, line)
        {
        }
    }

    /// <summary>
    /// Used for a missing or unusable settings file name.
    /// </summary>
    public class EConfigurationFileName : ConfigurationException
    {
        public EConfigurationFileName()
        {
        }

        public EConfigurationFileName(string message) : base(message)
        {
        }

        public EConfigurationFileName(string message, Exception inner) : base(message, inner)
        {
        }

        public EConfigurationFileName(string message, XmlNode node) : base(message, node)
        {
        }

        public EConfigurationFileName(string message, Exception inner, XmlNode node) : base(message, inner, node)
        {
        }

        public EConfigurationFileName(string message, string filename, int line) : base(message, filename, line)
        {
        }

        public EConfigurationFileName(string message, Exception inner, string filename, int line) : base(message, inner, filename, line)
        {
        }
    }
}

/*
 * Saves and restores settings objects as XML through XmlSerializer, and reads a
 * configuration-style XML file that callers then query by XPath. TSettingsObject writes itself to
 * a stream, a file or an XmlDocument. The static LoadFrom overloads rebuild an object from any of
 * these through one Deserialize call and keep the serializer on the new object, which Clone later
 * reuses. TSettingsSectionHandler turns a configuration section into a settings object through
 * LoadFrom. TUserSettings loads a file with LoadConfigFile, fills its appSettings collection and
 * section-name lists, and answers GetValue and GetConfig from the loaded document until it is
 * reloaded or saved.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
namespace Commons
{
	[Borland.Delphi.TUnitName("Commons.Settings")]public  abstract partial class TSettingsObject: System.ICloneable
	{
		/// <summary>
		/// Serializer for this object's class, set by LoadFrom or by the first StoreTo and then
		/// read by Clone. XmlSerializer writes only public members, so this internal field never
		/// appears in the XML.
		/// </summary>
		internal System.Xml.Serialization.XmlSerializer Serializer;
		public void StoreTo(System.IO.Stream Stream)
		{
			if (Serializer == null)
			{
				// The serializer is built from the System.Type that ClassInfo returns for the
				// class reference taken from this instance, and is reused by every later StoreTo
				// on the same object.
				Serializer = new System.Xml.Serialization.XmlSerializer(ClassInfo(Borland.Delphi.Units.System.__nef0726f7190bd53527b35cfc(this) as MetaTSettingsObject));
			}
			// Serialize writes at the stream's current position and leaves the stream open, so the
			// caller keeps ownership of it.
			Serializer.Serialize(Stream, this);
		}
		public void StoreTo([System.Runtime.InteropServices.In] string FileName)
		{
			// FileMode.Create truncates an existing file or creates a new one. If serialization
			// then fails, the partly written file stays on disk.
			System.IO.Stream Stream = new System.IO.FileStream(FileName, System.IO.FileMode.Create);
			try
			{
				StoreTo(Stream);
			}
			finally
			{
				// Closing in finally releases the file handle even when Serialize throws.
				Stream.Close();
				Borland.Delphi.TObjectHelper.Free(Stream);
			}
		}
		public void StoreTo(System.Xml.XmlDocument Node)
		{
			// The object is serialized into memory first, because XmlDocument.Load needs a
			// readable stream that holds the whole XML.
			System.IO.Stream Stream = new System.IO.MemoryStream();
			try
			{
				StoreTo(Stream);
				// Rewinding is required: without it Load would start reading at the end of the
				// written data and find no root element.
				Stream.Position = 0;
				// If Load throws, the document is left empty, because RemoveAll has already run.
				Node.RemoveAll();
				Node.Load(Stream);
			}
			finally
			{
				Stream.Close();
				Borland.Delphi.TObjectHelper.Free(Stream);
			}
		}
		/// <summary>
		/// Self is the class reference that picks the concrete type to read, and thanks to the
		/// implicit conversion a caller can pass typeof(SomeSettings) directly. The result is typed
		/// as object, so the caller casts it.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4)]public static object LoadFrom(MetaTSettingsObject Self, System.IO.Stream Stream)
		{
			var Serializer = new System.Xml.Serialization.XmlSerializer(ClassInfo(Self));
			// Reading starts at the stream's current position. XmlSerializer raises
			// InvalidOperationException when the XML does not match the expected type's root.
			var Result = Serializer.Deserialize(Stream);
			((TSettingsObject)Result).Serializer = Serializer;
			// The returned object keeps this serializer, so its first StoreTo or Clone does not
			// build another one.
			return Result;
		}
		[Borland.Delphi.TMethodAttribute(4)]public static object LoadFrom(MetaTSettingsObject Self, [System.Runtime.InteropServices.In] string FileName)
		{
			// Opened read-only. A missing file throws here, before the try block, so there is no
			// stream to close.
			System.IO.Stream Stream = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			try
			{
				return LoadFrom(Self, Stream);
			}
			finally
			{
				Stream.Close();
				Borland.Delphi.TObjectHelper.Free(Stream);
			}
		}
		[Borland.Delphi.TMethodAttribute(4)]public static object LoadFrom(MetaTSettingsObject Self, System.Xml.XmlDocument Node)
		{
			// The cast selects the XmlNode overload. Without it, overload resolution would pick
			// this XmlDocument method again and recurse without end.
			return LoadFrom(Self, (System.Xml.XmlNode)Node);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static object LoadFrom(MetaTSettingsObject Self, System.Xml.XmlNode Node)
		{
			var Serializer = new System.Xml.Serialization.XmlSerializer(ClassInfo(Self));
			// XmlNodeReader reads Node as the source, so Node must be the element or document
			// whose root matches the type's serialized root.
			var Result = Serializer.Deserialize(new System.Xml.XmlNodeReader(Node));
			((TSettingsObject)Result).Serializer = Serializer;
			return Result;
		}
		/// <summary>
		/// Makes a deep copy through an XML round trip in memory. Only what XmlSerializer writes
		/// survives, and the copy's own Serializer field stays null until it calls StoreTo.
		/// </summary>
		public object Clone()
		{
			var Stream = new System.IO.MemoryStream();
			// StoreTo runs first, and its lazy setup guarantees that Serializer is non-null for
			// the Deserialize call below.
			StoreTo(Stream);
			Stream.Position = 0;
			var Result = Serializer.Deserialize(Stream);
			// The memory stream is freed without Close; no file handle is involved.
			Borland.Delphi.TObjectHelper.Free(Stream);
			return Result;
		}
		/// <summary>
		/// Free and the class-reference members below forward to TObjectHelper with this instance
		/// or Self. TSettingsSectionHandler and TUserSettings carry the same set.
		/// </summary>
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static string ClassName(MetaTSettingsObject Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static bool ClassNameIs(MetaTSettingsObject Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[Borland.Delphi.TMethodAttribute(4)][return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(MetaTSettingsObject Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		/// <summary>
		/// StoreTo and every LoadFrom overload use this to get the System.Type their XmlSerializer
		/// is built for.
		/// </summary>
		[Borland.Delphi.TMethodAttribute(4)]public static System.Type ClassInfo(MetaTSettingsObject Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static bool InheritsFrom(MetaTSettingsObject Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static System.Reflection.MemberInfo MethodAddress(MetaTSettingsObject Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static string MethodName(MetaTSettingsObject Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Runs the class constructor of Commons.Units.Settings before this class is used. Every
		/// class in this namespace does the same.
		/// </summary>
		static TSettingsObject()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Commons.Units.Settings).TypeHandle);
		}
		public TSettingsObject()
		{
		}
		/// <summary>
		/// The class reference for TSettingsObject and its descendants.
		/// </summary>
		public class MetaTSettingsObject: Borland.Delphi.__na21253d601aa31a4612b438b
		{
			/// <summary>
			/// Wraps the System.Type of TSettingsObject or of a descendant, for use by LoadFrom,
			/// ClassInfo and the other static members.
			/// </summary>
			public MetaTSettingsObject(System.Type AClass): base(AClass)
			{
			}
			/// <summary>
			/// Lets callers pass typeof(TheirSettingsClass) wherever a class reference is taken.
			/// </summary>
			public static implicit operator MetaTSettingsObject(System.Type AClass)
			{
				return new MetaTSettingsObject(AClass);
			}
		}
	}
	/// <summary>
	/// Alias type marked by TClassRefAttribute as the class reference of TSettingsObject.
	/// GetOriginalType names MetaTSettingsObject as the type it stands for.
	/// </summary>
	[Borland.Delphi.TClassRefAttribute(typeof(TSettingsObject))]public  class TSettingsObjectClass: Borland.Delphi.TAliasTypeBase
	{
		public System.Type GetOriginalType()
		{
			return typeof(TSettingsObject.MetaTSettingsObject);
		}
	}
	[Borland.Delphi.TUnitName("Commons.Settings")]public  abstract partial class TSettingsSectionHandler: System.Configuration.IConfigurationSectionHandler
	{
		/// <summary>
		/// Implements IConfigurationSectionHandler.Create. A descendant can satisfy it by passing
		/// its own settings class to CreateForClass.
		/// </summary>
		public abstract object Create(object Parent, object ConfigContext, System.Xml.XmlNode Section);
		protected object CreateForClass(TSettingsObject.MetaTSettingsObject SettingsClass, object Parent, object ConfigContext, System.Xml.XmlNode Section)
		{
			// Parent and ConfigContext are ignored. The section element itself is deserialized, so
			// its name must match the root that the settings class serializes to.
			return TSettingsObject.LoadFrom(SettingsClass, Section);
		}
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static string ClassName(MetaTSettingsSectionHandler Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static bool ClassNameIs(MetaTSettingsSectionHandler Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[Borland.Delphi.TMethodAttribute(4)][return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(MetaTSettingsSectionHandler Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static System.Type ClassInfo(MetaTSettingsSectionHandler Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static bool InheritsFrom(MetaTSettingsSectionHandler Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static System.Reflection.MemberInfo MethodAddress(MetaTSettingsSectionHandler Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static string MethodName(MetaTSettingsSectionHandler Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		static TSettingsSectionHandler()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Commons.Units.Settings).TypeHandle);
		}
		public TSettingsSectionHandler()
		{
		}
		/// <summary>
		/// The class reference for TSettingsSectionHandler and its descendants.
		/// </summary>
		public class MetaTSettingsSectionHandler: Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public MetaTSettingsSectionHandler(System.Type AClass): base(AClass)
			{
			}
		}
	}
	[Borland.Delphi.TUnitName("Commons.Settings")]public  partial class TUserSettings
	{
		/// <summary>
		/// Path of the last successful load. It is empty after a failed load and is the target of
		/// ReloadCurrentFile and SaveConfigFile.
		/// </summary>
		internal string FFileName;
		internal bool FFileValid;
		/// <summary>
		/// Collection built from a clone of the appSettings element at load time. It is not linked
		/// to FXmlDoc.
		/// </summary>
		internal System.Collections.Specialized.NameValueCollection FAppSettings;
		/// <summary>
		/// Names of the direct children of /configuration in document order, configSections and
		/// appSettings included. XML comments are listed under the name #comment.
		/// </summary>
		internal System.Collections.ArrayList FAllSections;
		/// <summary>
		/// The name attribute of each section directly under configSections. Sections nested in a
		/// sectionGroup are not selected by this path.
		/// </summary>
		internal System.Collections.ArrayList FConfigSections;
		/// <summary>
		/// The loaded document, which GetValue, GetConfig and GetSectionInfo query. It is null
		/// before a load, after a failed load and while a reload is running.
		/// </summary>
		protected internal System.Xml.XmlDocument FXmlDoc;
		/// <summary>
		/// Splits the declaration's type attribute at its first two commas. For example,
		/// "Ns.Handler, HandlerLib, Culture=neutral" gives type "Ns.Handler" and assembly
		/// "HandlerLib"; a value without a comma gives the type and the marker "system".
		/// </summary>
		internal void GetSectionInfo([System.Runtime.InteropServices.In] string aSectionName, out bool aSectionPresent, out string aSectionType, out string aSectionHandlerAssembly)
		{
			// The section name goes between single quotes in the XPath and is matched exactly, so
			// it must not contain a single quote itself.
			var _sectionNode = FXmlDoc.SelectSingleNode(string.Concat("/configuration/configSections/section[@name='", aSectionName, "']"));
			aSectionPresent = _sectionNode != null;
			if (aSectionPresent)
			{
				int _intPos;
				int _secondCommaPos;
				var _typeInfo = _sectionNode.Attributes["type"].Value;
				_intPos = _typeInfo.IndexOf(',');
				if (_intPos >= 0)
				{
					_secondCommaPos = _typeInfo.IndexOf(',', _intPos + 1);
					aSectionType = _typeInfo.Substring(0, _intPos).Trim();
					// The second search starts after the first comma, so a found position is
					// always greater than _intPos, and the assembly part is the trimmed text
					// between the two commas.
					if (_secondCommaPos > 0)
					{
						aSectionHandlerAssembly = _typeInfo.Substring(_intPos + 1, _secondCommaPos - _intPos - 1).Trim();
					}
					else
					{
						aSectionHandlerAssembly = _typeInfo.Substring(_intPos + 1).Trim();
					}
				}
				else
				{
					aSectionType = _typeInfo.Trim();
					// GetConfig treats this marker as the assembly that defines
					// ConfigurationSettings.
					aSectionHandlerAssembly = "system";
				}
			}
			else
			{
				// An undeclared section gives empty strings, and GetConfig then returns null
				// without reading them.
				aSectionType = "";
				aSectionHandlerAssembly = "";
			}
		}
		/// <summary>
		/// Replays the child elements in document order, using the add, remove and clear branches,
		/// so later entries act on earlier ones. NameValueCollection.Add appends rather than
		/// replaces, so two adds of key a with values 1 and 2 read back as "1,2".
		/// </summary>
		internal object HandleNameValueSection(System.Xml.XmlNode aNode)
		{
			System.Xml.XmlNode _thenode;
			int _intPos;
			var _coll = new System.Collections.Specialized.NameValueCollection();
			for (_intPos = 0; _intPos <= aNode.ChildNodes.Count - 1; _intPos++)
			{
				_thenode = aNode.ChildNodes[_intPos];
				string _key;
				// Children that none of the three tests match, such as XML comments, are skipped.
				if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(_thenode.Name, "add") == 0)
				{
					_key = _thenode.Attributes["key"].Value;
					var _value = _thenode.Attributes["value"].Value;
					_coll.Add(_key, _value);
				}
				else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(_thenode.Name, "remove") == 0)
				{
					_key = _thenode.Attributes["key"].Value;
					_coll.Remove(_key);
				}
				else if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(_thenode.Name, "clear") == 0)
				{
					_coll.Clear();
				}
			}
			return _coll;
		}
		/// <summary>
		/// Starts an empty document with configSections and appSettings elements, so
		/// SaveConfigFileAs has something to write. FFileName, Valid, AppSettings and the section
		/// lists are left unchanged.
		/// </summary>
		protected internal void CreateEmptyXmlDoc()
		{
			FXmlDoc = new System.Xml.XmlDocument();
			FXmlDoc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><configSections></configSections><appSettings></appSettings></configuration>");
		}
		/// <summary>
		/// A snapshot of appSettings from the last load. Changes made to it are not written into
		/// FXmlDoc or saved.
		/// </summary>
		[System.ComponentModel.Browsable(false)]public System.Collections.Specialized.NameValueCollection AppSettings
		{
			get
			{
				return FAppSettings;
			}
		}
		/// <summary>
		/// Null until a load gets past parsing. A load that fails at Load itself leaves the
		/// previous file's lists in place.
		/// </summary>
		[System.ComponentModel.Browsable(false)]public System.Collections.ArrayList AllSections
		{
			get
			{
				return FAllSections;
			}
		}
		[System.ComponentModel.Browsable(false)]public System.Collections.ArrayList ConfigSections
		{
			get
			{
				return FConfigSections;
			}
		}
		[System.ComponentModel.Browsable(false)]public string FileName
		{
			get
			{
				return FFileName;
			}
		}
		/// <summary>
		/// True after a successful load. It turns false when a load fails or when ReloadCurrentFile
		/// finds no file.
		/// </summary>
		[System.ComponentModel.Browsable(false)]public bool Valid
		{
			get
			{
				return FFileValid;
			}
		}
		public string GetValue([System.Runtime.InteropServices.In] string aKeyName, [System.Runtime.InteropServices.In] string aAttrName, [System.Runtime.InteropServices.In] string aDefaultValue)
		{
			var _node = FXmlDoc.SelectSingleNode(aKeyName);
			string Result;
			if (_node != null && _node.Attributes[aAttrName] != null)
			{
				Result = _node.Attributes[aAttrName].Value;
			}
			else
			{
				Result = aDefaultValue;
			}
			return Result;
		}
		/// <summary>
		/// Convert.ToInt32 accepts surrounding blanks, so " 12 " gives 12. Text such as "12.5" or
		/// "abc" (format error) and "3000000000" (overflow) fall back to aDefaultValue.
		/// </summary>
		public int GetValue([System.Runtime.InteropServices.In] string aKeyName, [System.Runtime.InteropServices.In] string aAttrName, int aDefaultValue)
		{
			var _node = FXmlDoc.SelectSingleNode(aKeyName);
			var Result = aDefaultValue;
			if (_node != null && _node.Attributes[aAttrName] != null)
			{
				var _str = _node.Attributes[aAttrName].Value;
				try
				{
					Result = System.Convert.ToInt32(_str);
				}
				catch(System.Exception E)
				{
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
					Result = aDefaultValue;
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
				}
			}
			return Result;
		}
		/// <summary>
		/// The value is lowered first and counts as true when one of the tests against "yes",
		/// "true", "on" and "1" returns 0, so "TRUE" gives true. Any other present value gives
		/// false rather than the default; only a missing node or attribute gives the default.
		/// </summary>
		public bool GetValue([System.Runtime.InteropServices.In] string aKeyName, [System.Runtime.InteropServices.In] string aAttrName, bool aDefaultValue)
		{
			var _node = FXmlDoc.SelectSingleNode(aKeyName);
			var Result = aDefaultValue;
			if (_node != null && _node.Attributes[aAttrName] != null)
			{
				var _str = _node.Attributes[aAttrName].Value.ToLower();
				Result = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(_str, "yes") == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(_str, "true") == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(_str, "on") == 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(_str, "1") == 0;
			}
			return Result;
		}
		/// <summary>
		/// Returns null for an undeclared section. Otherwise it finds the section element, resolves
		/// the handler assembly and either parses name/value pairs itself or creates the declared
		/// handler to build the result.
		/// </summary>
		public object GetConfig([System.Runtime.InteropServices.In] string aSectionName)
		{
			object Result = null;
			System.Xml.XmlNode _thenode;
			System.Reflection.Assembly _handlerAssembly;
			object _handler;
			bool _sectionPresent;
			System.Configuration.IConfigurationSectionHandler _configSectionHandler;
			string _fullsectionname;
			string _sectionType;
			string _sectionAssemblyName;
			GetSectionInfo(aSectionName, out _sectionPresent, out _sectionType, out _sectionAssemblyName);
			if (_sectionPresent)
			{
				// Names that are already rooted are used as given; any other name is placed under
				// the root, so "mySection" becomes "/configuration/mySection". The declaration
				// lookup above always uses the raw name.
				if (aSectionName.ToLower().StartsWith("configuration") || aSectionName.ToLower().StartsWith("/configuration") || aSectionName.ToLower().StartsWith("//"))
				{
					_fullsectionname = aSectionName;
				}
				else
				{
					_fullsectionname = string.Concat("/configuration/", aSectionName);
				}
				_thenode = FXmlDoc.SelectSingleNode(_fullsectionname);
				if (_thenode == null)
				{
					// The section is declared in configSections, but its element is missing from
					// the file.
					throw new EConfigurationSection(string.Concat("Cannot find the config section: ", aSectionName));
				}
				// The marker check ignores letter case because the assembly name is lowered before
				// the test.
				if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(_sectionAssemblyName.ToLower(), "system") != 0)
				{
					_handlerAssembly = System.Reflection.Assembly.Load(_sectionAssemblyName);
				}
				else
				{
					_handlerAssembly = System.Reflection.Assembly.GetAssembly(typeof(System.Configuration.ConfigurationSettings));
				}
				if (_handlerAssembly == null)
				{
					throw new EConfigurationSectionHandlerAssembly(string.Concat("Cannot load the section handler assembly: ", _sectionAssemblyName));
				}
				// Any type whose lowered name contains "namevaluesectionhandler" is parsed by
				// HandleNameValueSection and never instantiated, although its assembly has already
				// been resolved above.
				if (_sectionType.ToLower().IndexOf("namevaluesectionhandler") >= 0)
				{
					Result = HandleNameValueSection(_thenode);
				}
				else
				{
					// Assembly.CreateInstance returns null when the type name is not found in that
					// assembly, which leads to EConfigurationSectionHandler below. The type needs
					// a public parameterless constructor.
					_handler = _handlerAssembly.CreateInstance(_sectionType);
					if (_handler == null)
					{
						throw new EConfigurationSectionHandler(string.Concat("Cannot instantiate the section handler: ", _sectionType));
					}
					_configSectionHandler = _handler as System.Configuration.IConfigurationSectionHandler;
					if (_configSectionHandler == null)
					{
						throw new EConfigurationSectionHandlerInterface(string.Concat("Cannot get the IConfigurationSectionHandler interface: ", _sectionType));
					}
					// The handler gets a clone of the node plus null parent and context, so
					// anything it does to the node leaves FXmlDoc unchanged.
					Result = _configSectionHandler.Create(null, null, _thenode.Clone());
				}
			}
			return Result;
		}
		/// <summary>
		/// Replaces the document and rebuilds AppSettings, AllSections and ConfigSections from the
		/// new file. Any exception resets the document, the name and Valid before it is rethrown.
		/// </summary>
		public void LoadConfigFile([System.Runtime.InteropServices.In] string aFileName)
		{
			FXmlDoc = new System.Xml.XmlDocument();
			// With no resolver, no external DTD or entity is fetched while the file is loaded.
			FXmlDoc.XmlResolver = null;
			try
			{
				System.Xml.XmlNode _nodegroup;
				FXmlDoc.Load(aFileName);
				// These are set as soon as parsing succeeds. If a later step throws, the catch
				// below clears them again.
				FFileName = aFileName;
				FFileValid = true;
				int _i;
				System.Xml.XmlNodeList _sectionlist;
				var _section = FXmlDoc.SelectSingleNode("/configuration/appSettings");
				// When the file has no appSettings element, AppSettings is null, as before any load;
				// nothing from an earlier file stays in place.
				FAppSettings = null;
				if (_section != null)
				{
					System.Configuration.IConfigurationSectionHandler _handler = new System.Configuration.NameValueSectionHandler();
					// The library's NameValueSectionHandler reads a clone, so the collection holds
					// no reference into FXmlDoc.
					FAppSettings = (System.Collections.Specialized.NameValueCollection)_handler.Create(null, null, _section.Clone());
				}
				FAllSections = new System.Collections.ArrayList();
				_nodegroup = FXmlDoc.SelectSingleNode("/configuration");
				// A file whose root element is not configuration gets a null _nodegroup here. The
				// resulting exception goes through the reset in the catch.
				for (_i = 0; _i <= _nodegroup.ChildNodes.Count - 1; _i++)
				{
					FAllSections.Add(_nodegroup.ChildNodes[_i].Name);
				}
				FConfigSections = new System.Collections.ArrayList();
				_sectionlist = FXmlDoc.SelectNodes("/configuration/configSections/section");
				for (_i = 0; _i <= _sectionlist.Count - 1; _i++)
				{
					// Every declared section needs a name attribute; one without it throws here
					// and the load fails as a whole.
					FConfigSections.Add(_sectionlist[_i].Attributes["name"].Value);
				}
			}
			catch(System.Exception E)
			{
				Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = E;
				FXmlDoc = null;
				FFileValid = false;
				FFileName = "";
				// The caller sees the same exception object. FileName is now empty, so a later
				// ReloadCurrentFile or SaveConfigFile has no path to use.
				throw E;
			}
		}
		/// <summary>
		/// The document is dropped before the check. If the file has disappeared, FXmlDoc stays
		/// null and Valid is false while FileName is kept, and a following SaveConfigFile raises
		/// EConfigurationNotLoaded.
		/// </summary>
		public void ReloadCurrentFile()
		{
			FXmlDoc = null;
			FFileValid = System.IO.File.Exists(FFileName);
			if (FFileValid)
			{
				LoadConfigFile(FFileName);
			}
			else
			{
				throw new System.IO.FileNotFoundException("Could not find specified config file: ", FFileName);
			}
		}
		/// <summary>
		/// Writes back to the path of the last successful load.
		/// </summary>
		public void SaveConfigFile()
		{
			SaveConfigFileAs(FFileName);
		}
		/// <summary>
		/// FFileName is not updated, so a later SaveConfigFile still writes to the loaded path. A
		/// new object given only CreateEmptyXmlDoc has an empty name and reaches
		/// EConfigurationFileName.
		/// </summary>
		public void SaveConfigFileAs([System.Runtime.InteropServices.In] string aFileName)
		{
			if (FXmlDoc == null)
			{
				throw new EConfigurationNotLoaded("No config data loaded");
			}
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(aFileName, "") != 0)
			{
				FXmlDoc.Save(aFileName);
			}
			else
			{
				throw new EConfigurationFileName("No name for the config file specified");
			}
		}
		/// <summary>
		/// Starts with no document, so LoadConfigFile or CreateEmptyXmlDoc must run before
		/// GetValue, GetConfig or any save.
		/// </summary>
		public TUserSettings()
		{
			FFileName = "";
			FFileValid = false;
			FAppSettings = null;
		}
		/// <summary>
		/// Loads at once, so an unreadable or malformed file makes construction throw.
		/// </summary>
		public TUserSettings([System.Runtime.InteropServices.In] string aFileName)
		{
			FFileName = aFileName;
			LoadConfigFile(FFileName);
		}
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return Borland.Delphi.TObjectHelper.ClassType(this);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static string ClassName(MetaTUserSettings Self)
		{
			return Borland.Delphi.TObjectHelper.ClassName(Self);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static bool ClassNameIs(MetaTUserSettings Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		[Borland.Delphi.TMethodAttribute(4)][return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(MetaTUserSettings Self)
		{
			return Borland.Delphi.TObjectHelper.ClassParent(Self);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static System.Type ClassInfo(MetaTUserSettings Self)
		{
			return Borland.Delphi.TObjectHelper.ClassInfo(Self);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static bool InheritsFrom(MetaTUserSettings Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static System.Reflection.MemberInfo MethodAddress(MetaTUserSettings Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		[Borland.Delphi.TMethodAttribute(4)]public static string MethodName(MetaTUserSettings Self, System.Reflection.MemberInfo ACode)
		{
			return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		static TUserSettings()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Commons.Units.Settings).TypeHandle);
		}
		/// <summary>
		/// The class reference for TUserSettings and its descendants.
		/// </summary>
		public class MetaTUserSettings: Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public MetaTUserSettings(System.Type AClass): base(AClass)
			{
			}
		}
	}
	/// <summary>
	/// Raised by GetConfig when a section is declared but its element is missing. All six exception
	/// classes derive from ConfigurationException, so callers can catch them together.
	/// </summary>
	[Borland.Delphi.TUnitName("Commons.Settings")]public  class EConfigurationSection: System.Configuration.ConfigurationException
	{
		static EConfigurationSection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Commons.Units.Settings).TypeHandle);
		}
		public EConfigurationSection() { }
		public EConfigurationSection(string message) : base(message) { }
		public EConfigurationSection(string message, System.Exception inner) : base(message, inner) { }
		public EConfigurationSection(string message, System.Xml.XmlNode node) : base(message, node) { }
		public EConfigurationSection(string message, System.Exception inner, System.Xml.XmlNode node) : base(message, inner, node) { }
		public EConfigurationSection(string message, string filename, int line) : base(message, filename, line) { }
		public EConfigurationSection(string message, System.Exception inner, string filename, int line) : base(message, inner, filename, line) { }
	}
	/// <summary>
	/// Raised by GetConfig when Assembly.Load yields no handler assembly.
	/// </summary>
	[Borland.Delphi.TUnitName("Commons.Settings")]public  class EConfigurationSectionHandlerAssembly: System.Configuration.ConfigurationException
	{
		static EConfigurationSectionHandlerAssembly()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Commons.Units.Settings).TypeHandle);
		}
		public EConfigurationSectionHandlerAssembly() { }
		public EConfigurationSectionHandlerAssembly(string message) : base(message) { }
		public EConfigurationSectionHandlerAssembly(string message, System.Exception inner) : base(message, inner) { }
		public EConfigurationSectionHandlerAssembly(string message, System.Xml.XmlNode node) : base(message, node) { }
		public EConfigurationSectionHandlerAssembly(string message, System.Exception inner, System.Xml.XmlNode node) : base(message, inner, node) { }
		public EConfigurationSectionHandlerAssembly(string message, string filename, int line) : base(message, filename, line) { }
		public EConfigurationSectionHandlerAssembly(string message, System.Exception inner, string filename, int line) : base(message, inner, filename, line) { }
	}
	/// <summary>
	/// Raised by GetConfig when CreateInstance finds no type with the declared name.
	/// </summary>
	[Borland.Delphi.TUnitName("Commons.Settings")]public  class EConfigurationSectionHandler: System.Configuration.ConfigurationException
	{
		static EConfigurationSectionHandler()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Commons.Units.Settings).TypeHandle);
		}
		public EConfigurationSectionHandler() { }
		public EConfigurationSectionHandler(string message) : base(message) { }
		public EConfigurationSectionHandler(string message, System.Exception inner) : base(message, inner) { }
		public EConfigurationSectionHandler(string message, System.Xml.XmlNode node) : base(message, node) { }
		public EConfigurationSectionHandler(string message, System.Exception inner, System.Xml.XmlNode node) : base(message, inner, node) { }
		public EConfigurationSectionHandler(string message, string filename, int line) : base(message, filename, line) { }
		public EConfigurationSectionHandler(string message, System.Exception inner, string filename, int line) : base(message, inner, filename, line) { }
	}
	/// <summary>
	/// Raised by GetConfig when the created handler does not implement
	/// IConfigurationSectionHandler.
	/// </summary>
	[Borland.Delphi.TUnitName("Commons.Settings")]public  class EConfigurationSectionHandlerInterface: System.Configuration.ConfigurationException
	{
		static EConfigurationSectionHandlerInterface()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Commons.Units.Settings).TypeHandle);
		}
		public EConfigurationSectionHandlerInterface() { }
		public EConfigurationSectionHandlerInterface(string message) : base(message) { }
		public EConfigurationSectionHandlerInterface(string message, System.Exception inner) : base(message, inner) { }
		public EConfigurationSectionHandlerInterface(string message, System.Xml.XmlNode node) : base(message, node) { }
		public EConfigurationSectionHandlerInterface(string message, System.Exception inner, System.Xml.XmlNode node) : base(message, inner, node) { }
		public EConfigurationSectionHandlerInterface(string message, string filename, int line) : base(message, filename, line) { }
		public EConfigurationSectionHandlerInterface(string message, System.Exception inner, string filename, int line) : base(message, inner, filename, line) { }
	}
	/// <summary>
	/// Raised by SaveConfigFileAs when no document is loaded or created.
	/// </summary>
	[Borland.Delphi.TUnitName("Commons.Settings")]public  class EConfigurationNotLoaded: System.Configuration.ConfigurationException
	{
		static EConfigurationNotLoaded()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Commons.Units.Settings).TypeHandle);
		}
		public EConfigurationNotLoaded() { }
		public EConfigurationNotLoaded(string message) : base(message) { }
		public EConfigurationNotLoaded(string message, System.Exception inner) : base(message, inner) { }
		public EConfigurationNotLoaded(string message, System.Xml.XmlNode node) : base(message, node) { }
		public EConfigurationNotLoaded(string message, System.Exception inner, System.Xml.XmlNode node) : base(message, inner, node) { }
		public EConfigurationNotLoaded(string message, string filename, int line) : base(message, filename, line) { }
		public EConfigurationNotLoaded(string message, System.Exception inner, string filename, int line) : base(message, inner, filename, line) { }
	}
	/// <summary>
	/// Raised by SaveConfigFileAs when the target file name is empty.
	/// </summary>
	[Borland.Delphi.TUnitName("Commons.Settings")]public  class EConfigurationFileName: System.Configuration.ConfigurationException
	{
		static EConfigurationFileName()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Commons.Units.Settings).TypeHandle);
		}
		public EConfigurationFileName() { }
		public EConfigurationFileName(string message) : base(message) { }
		public EConfigurationFileName(string message, System.Exception inner) : base(message, inner) { }
		public EConfigurationFileName(string message, System.Xml.XmlNode node) : base(message, node) { }
		public EConfigurationFileName(string message, System.Exception inner, System.Xml.XmlNode node) : base(message, inner, node) { }
		public EConfigurationFileName(string message, string filename, int line) : base(message, filename, line) { }
		public EConfigurationFileName(string message, System.Exception inner, string filename, int line) : base(message, inner, filename, line) { }
	}
}
namespace Commons.Units
{
	/// <summary>
	/// The unit class of Commons.Settings, whose class constructor each class of the unit runs
	/// first. The unit has no initialization of its own.
	/// </summary>
	public  class Settings
	{
	}
}

// Stands in for the Delphi for .NET runtime (namespace Borland.Delphi), which no registry serves.
// It holds only what Commons.Settings.cs calls, under the names it calls.
using System;
using System.Reflection;

namespace Borland.Delphi
{
	[AttributeUsage(AttributeTargets.Class)]public class TUnitName: Attribute
	{
		public TUnitName(string UnitName)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Method)]public class TMethodAttribute: Attribute
	{
		public TMethodAttribute(int Kind)
		{
		}
	}

	[AttributeUsage(AttributeTargets.ReturnValue)]public class TAliasType: Attribute
	{
		public TAliasType(Type AliasedType)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]public class TClassRefAttribute: Attribute
	{
		public TClassRefAttribute(Type ReferencedClass)
		{
		}
	}

	public class TAliasTypeBase
	{
	}

	/// <summary>
	/// A class reference (metaclass): it stands for one class. A class may declare a nested
	/// metaclass named "Meta" followed by its own name, derived from this one.
	/// </summary>
	public class __na21253d601aa31a4612b438b
	{
		internal readonly Type InstanceType;

		public __na21253d601aa31a4612b438b(Type AClass)
		{
			InstanceType = AClass;
		}

		/// <summary>
		/// The class reference for AClass, as the nearest metaclass that AClass or an ancestor
		/// declares.
		/// </summary>
		internal static __na21253d601aa31a4612b438b ClassOf(Type AClass)
		{
			for (var Declarer = AClass; Declarer != null; Declarer = Declarer.BaseType)
			{
				var Meta = Declarer.GetNestedType("Meta" + Declarer.Name);
				if (Meta != null && Meta.IsSubclassOf(typeof(__na21253d601aa31a4612b438b)))
				{
					return (__na21253d601aa31a4612b438b)Activator.CreateInstance(Meta, AClass);
				}
			}
			return new __na21253d601aa31a4612b438b(AClass);
		}
	}

	public static class TObjectHelper
	{
		public static void Free(object AObject)
		{
			var Disposable = AObject as IDisposable;
			if (Disposable != null)
			{
				Disposable.Dispose();
			}
		}

		public static __na21253d601aa31a4612b438b ClassType(object AObject)
		{
			return Units.System.__nef0726f7190bd53527b35cfc(AObject);
		}

		public static string ClassName(__na21253d601aa31a4612b438b Self)
		{
			return Self.InstanceType.Name;
		}

		/// <summary>
		/// Class names are identifiers, which Delphi compares without regard to case.
		/// </summary>
		public static bool ClassNameIs(__na21253d601aa31a4612b438b Self, string Name)
		{
			return string.Equals(Self.InstanceType.Name, Name, StringComparison.OrdinalIgnoreCase);
		}

		public static __na21253d601aa31a4612b438b ClassParent(__na21253d601aa31a4612b438b Self)
		{
			return Self.InstanceType.BaseType == null ? null : __na21253d601aa31a4612b438b.ClassOf(Self.InstanceType.BaseType);
		}

		public static Type ClassInfo(__na21253d601aa31a4612b438b Self)
		{
			return Self.InstanceType;
		}

		public static bool InheritsFrom(__na21253d601aa31a4612b438b Self, __na21253d601aa31a4612b438b AClass)
		{
			return AClass.InstanceType.IsAssignableFrom(Self.InstanceType);
		}

		private const BindingFlags AnyMember = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.IgnoreCase;

		/// <summary>
		/// The first method of the class or its ancestors with that name, or null.
		/// </summary>
		public static MemberInfo MethodAddress(__na21253d601aa31a4612b438b Self, string AName)
		{
			var Found = Self.InstanceType.GetMember(AName, MemberTypes.Method, AnyMember | BindingFlags.FlattenHierarchy);
			return Found.Length > 0 ? Found[0] : null;
		}

		public static string MethodName(__na21253d601aa31a4612b438b Self, MemberInfo ACode)
		{
			return ACode == null ? "" : ACode.Name;
		}

		/// <summary>
		/// The value of the object's field with that name, or null when it has none.
		/// </summary>
		public static object FieldAddress(object AObject, string AName)
		{
			for (var AClass = AObject.GetType(); AClass != null; AClass = AClass.BaseType)
			{
				var Field = AClass.GetField(AName, AnyMember);
				if (Field != null)
				{
					return Field.GetValue(AObject);
				}
			}
			return null;
		}

		/// <summary>
		/// No class here declares message handlers, so every message goes to the default
		/// handler, which does nothing.
		/// </summary>
		public static void Dispatch(object AObject, ref object Message)
		{
		}
	}
}

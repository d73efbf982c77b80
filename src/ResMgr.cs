/*
 * Lazily creates one shared ResourceManager over this assembly's resource file named after the
 * class namespace, then serves string and object lookups from it. Every accessor checks the static
 * field, creates the manager through the locked initializer when it is null, then delegates the
 * lookup.
 */
namespace Agilent.TMFramework.DataAnalysis
{
internal sealed class ResMgr
{
	static private System.Resources.ResourceManager s_rm = null;

	// since we only have static methods, no need for instances of this class.
	// (this also stops FxCop CA1053 (StaticHolderInsteadOfStaticsOnClass_ResMgr) errors)
	private ResMgr () {}

	static internal System.Resources.ResourceManager ResourceManager
	{
	get
	{
	   if (s_rm == null)
		{
		InitResourceManager ();
		}
	   return s_rm;
	}
	}

	private static System.Resources.ResourceManager InitResourceManager ()
	{
	if (s_rm == null)
	   {
	   // double-checked locking pattern

	   System.Type typeResMgr = typeof(ResMgr);

	   System.Threading.Monitor.Enter (typeResMgr);
	   try
		{
		// A thread that waited at the lock finds the field already set here, so it does not create
		// a second manager.
		if (s_rm == null)
		   {
		   string resNamespace = typeResMgr.Namespace;
		   // The namespace Agilent.TMFramework.DataAnalysis gives the resource name
		   // Agilent.TMFramework.DataAnalysis.Res.
		   string resourceFile = resNamespace + ".Res";
		   s_rm = new System.Resources.ResourceManager (resourceFile, typeResMgr.Module.Assembly);
		   }
		}
	   finally
		{
		System.Threading.Monitor.Exit(typeResMgr);
		}
	   }
	return s_rm;
	}

	static internal string GetString (string name)
	{
	if (s_rm == null)
	   {
	   // The initializer's return value is ignored because it has already stored the manager in
	   // s_rm.
	   InitResourceManager ();
	   }
	return s_rm.GetString (name);
	}

	static internal string GetString (string name, System.Globalization.CultureInfo culture)
	{
	if (s_rm == null)
	   {
	   InitResourceManager ();
	   }
	return s_rm.GetString (name, culture);
	}

	static internal object GetObject (string name)
	{
	if (s_rm == null)
	   {
	   InitResourceManager ();
	   }
	return s_rm.GetObject (name);
	}

	static internal object GetObject (string name, System.Globalization.CultureInfo culture)
	{
	if (s_rm == null)
	   {
	   InitResourceManager ();
	   }
	return s_rm.GetObject (name, culture);
	}
}
}

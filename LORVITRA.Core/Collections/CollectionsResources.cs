using System.Resources;

namespace LORVITRA.Collections
{
	/// <summary>
	/// The texts of LORVITRA.Collections, read from CollectionsResources.resx.
	/// </summary>
	internal static class CollectionsResources
	{
		/// <summary>
		/// The base name has to match the embedded resource's full name. If it does not, every
		/// getter below throws MissingManifestResourceException.
		/// </summary>
		private static readonly ResourceManager _ResourceManager = new ResourceManager("LORVITRA.Collections.CollectionsResources", typeof(CollectionsResources).Assembly);

		internal static string Set_CannotCopyValuesOfComplementedSet
		{
			get
			{
				return _ResourceManager.GetString("Set_CannotCopyValuesOfComplementedSet");
			}
		}

		internal static string Set_CannotEnumerateComplementedSet
		{
			get
			{
				return _ResourceManager.GetString("Set_CannotEnumerateComplementedSet");
			}
		}

		internal static string Set_CannotCountComplementedSet
		{
			get
			{
				return _ResourceManager.GetString("Set_CannotCountComplementedSet");
			}
		}

		/// <summary>
		/// Set.ToString joins these four texts around the listed values, so changing one changes
		/// how every set prints.
		/// </summary>
		internal static string SetToStringStart
		{
			get
			{
				return _ResourceManager.GetString("SetToStringStart");
			}
		}

		internal static string SetToStringItemSeparator
		{
			get
			{
				return _ResourceManager.GetString("SetToStringItemSeparator");
			}
		}

		internal static string SetToStringItemSeparatorSpacing
		{
			get
			{
				return _ResourceManager.GetString("SetToStringItemSeparatorSpacing");
			}
		}

		internal static string SetToStringEnd
		{
			get
			{
				return _ResourceManager.GetString("SetToStringEnd");
			}
		}

		internal static string Set_CannotGetValuesOfComplementedSet
		{
			get
			{
				return _ResourceManager.GetString("Set_CannotGetValuesOfComplementedSet");
			}
		}
	}
}

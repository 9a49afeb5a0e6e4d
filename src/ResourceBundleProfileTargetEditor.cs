namespace ProfileTargetEditor
{
	// The editor's texts, from ResourceBundleProfileTargetEditor.resx.
	public class ResourceBundleProfileTargetEditor
	{
		private static readonly ResourceBundleProfileTargetEditor s_resourceBundle = new ResourceBundleProfileTargetEditor();
		private readonly System.Resources.ResourceManager m_resourceManager = new System.Resources.ResourceManager(typeof(ResourceBundleProfileTargetEditor));

		public static ResourceBundleProfileTargetEditor GetResourceBundleProfileTargetEditor()
		{
			return s_resourceBundle;
		}

		// The text for the key, or the key itself where the resource has none.
		public string GetString(string key)
		{
			return m_resourceManager.GetString(key) ?? key;
		}
	}
}

/*
 * Groups a bundle name, an asset name, a Type and a free-form context object into one value.
 */
using System;

namespace ETModel
{
	public struct AssetBundleParam
	{
		public string assetBundleName;
		public string assetName;
		public Type type;
		public object context;
	}
}

/*
 * Marks a channel as Connect or Accept; the default value is Connect.
 */
namespace ETModel
{
	public enum ChannelType
	{
		Connect,
		Accept,
	}
}

/*
 * Exposes scene components and session state as static shortcuts. Each one looks the component up
 * on every access, so it reflects whatever is registered at that moment.
 */
namespace ETModel
{
	using System;
	using System.Runtime.CompilerServices;

	using BestHTTP;

	using Brivolio;

	[LuaCallCS]
	public static class ETManager
	{
		public static ResourcesComponent ResourceCmp => Game.Scene.GetComponent<ResourcesComponent>();
		public static NetworkComponent NetworkCmp => Game.Scene.GetComponent<NetOuterComponent>();

		/// <summary>
		/// These are null when the matching session is null.
		/// </summary>
		public static SessionCallbackComponent SessionCallbackCmp => NetworkCmp.Hallsession?.GetComponent<SessionCallbackComponent>();
		public static SessionCallbackComponent GameSessionCallbackCmp => NetworkCmp.GameSession?.GetComponent<SessionCallbackComponent>();

		/// <summary>
		/// A missing session counts as disposed.
		/// </summary>
		public static bool HallSessionDisposed => NetworkCmp.Hallsession == null || NetworkCmp.Hallsession.IsDisposed;
		public static bool GameSessionDisposed => NetworkCmp.GameSession == null || NetworkCmp.GameSession.IsDisposed;


		public static bool HallChannelDisposed
		{
			get
			{
				// The channel checks return false for a missing session, and also when reading the
				// session throws, after logging the exception.
				try { return NetworkCmp.Hallsession?.ChannelDisposed == true; }
				catch (Exception e)
				{
					Log.Exp("HallChannelDisposed exp: ", e);
					return false;
				}
			}
		}

		public static bool GameChannelDisposed
		{
			get
			{
				try { return NetworkCmp.GameSession?.ChannelDisposed == true; }
				catch (Exception e)
				{
					Log.Exp("GameChannelDisposed exp: ", e);
					return false;
				}
			}
		}

		public static bool HallChannelIsOpened
		{
			get
			{
				try { return NetworkCmp.Hallsession?.IsOpened == true; }
				catch (Exception e)
				{
					Log.Exp("HallChannelIsOpened exp: ", e);
					return false;
				}
			}
		}

		public static bool GameChannelIsOpened
		{
			get
			{
				try { return NetworkCmp.GameSession?.IsOpened == true; }
				catch (Exception e)
				{
					Log.Exp("GameChannelIsOpened exp: ", e);
					return false;
				}
			}
		}

		public static bool BestHttpIsValid => HTTPUpdateDelegator.IsCreated;

		/// <summary>
		/// Write-only: assigning hands the delegate straight to the BestHTTP HTTPUpdateDelegator
		/// quit hook.
		/// </summary>
		public static Func<bool> OnBeforeBestHttpApplicationQuit { set { HTTPUpdateDelegator.OnBeforeApplicationQuit = value; } }
	}
}

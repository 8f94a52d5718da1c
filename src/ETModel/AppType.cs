/*
 * Bit flags for process roles, so one value can hold several. AllServer ORs the server roles but
 * leaves out Benchmark, BenchmarkWebsocketClient, Robot, ClientH and ClientM.
 */
using System;

namespace ETModel
{
	[Flags]
	public enum AppType
	{
		None = 0,
		Manager = 1,
		Realm = 2,
		Gate = 4,
		Http = 8,
        DB = 16,
        Location = 32,
        Map = 64,

		BenchmarkWebsocketServer = 1 << 26,
		BenchmarkWebsocketClient = 1 << 27,
		Robot = 1 << 28,
		Benchmark = 1 << 29,

		ClientH = 1 << 30,
		ClientM = 1 << 31,
		AllServer = Manager | Realm | Gate | Http | DB| Map | Location | BenchmarkWebsocketServer,
	}
}

using System;

/// <summary>
/// Game-wide constants and the game server's address.
/// </summary>
public static class AppConst
{
    public const int FeildBoss = 7;

    public const int FubenBoss = 2;

    public const int FubenBox = 2;

    /// <summary>Separator inside one group of a table's list text (分号, ';').</summary>
    public const char GameFenHao = ';';

    /// <summary>Separator between the groups of a table's list text (井号, '#').</summary>
    public const char GameJingHao = '#';

    /// <summary>The game server: the settings GAME_SERVER_IP and GAME_SERVER_PORT, else this machine.</summary>
    public static string ip = Environment.GetEnvironmentVariable("GAME_SERVER_IP") ?? "127.0.0.1";

    public static int port = int.Parse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT") ?? "8001");

    /// <summary>
    /// The span of system clock the game accepts (ActivityMgr.LoginCheck); a clock outside it
    /// counts as a changed clock.
    /// </summary>
    public const string MinTime = "2017-01-01 00:00:00";

    public const string MaxTime = "2037-12-31 23:59:59";
}

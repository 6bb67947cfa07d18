/// <summary>Available regions of the cloud.</summary>
public enum CloudRegionCode
{
    eu = 0,

    us = 1,

    asia = 2,

    jp = 3,

    /// <summary>
    /// au is 5 and none is 4, so declaration order differs from numeric order; code that casts ints
    /// or indexes arrays by this enum must go by the explicit values.
    /// </summary>
    au = 5,

    none = 4
}

/// <summary>State of the connection.</summary>
public enum ConnectionState
{
    Disconnected = 0,

    Connecting = 1,

    Connected = 2,

    Disconnecting = 3,

    InitializingApplication = 4
}

/// <summary>Kinds of custom authentication.</summary>
public enum CustomAuthenticationType : byte
{
    Custom = 0,

    Steam = 1,

    Facebook = 2,

    /// <summary>
    /// None takes 255, the byte maximum, leaving a gap after the three real kinds at 0 to 2.
    /// </summary>
    None = 255
}

/// <summary>Implemented by components that serialize their state over the network.</summary>
public interface IPunObservable
{
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}

/// <summary>
/// Internal, so these join kinds can be named only inside this assembly.
/// </summary>
internal enum JoinType
{
    CreateGame = 0,

    JoinGame = 1,

    JoinRandomGame = 2,

    JoinOrCreateOnDemand = 3
}

/// <summary>Kinds of lobby.</summary>
public enum LobbyType : byte
{
    Default = 0,

    /// <summary>
    /// Values skip 1, so SqlLobby is 2 rather than the next number after Default.
    /// </summary>
    SqlLobby = 2
}

/// <summary>How random rooms are picked.</summary>
public enum MatchmakingMode : byte
{
    FillRoom = 0,

    SerialMatching = 1,

    RandomMatching = 2
}

public enum OnSerializeRigidBody
{
    OnlyVelocity = 0,

    OnlyAngularVelocity = 1,

    All = 2
}

public enum OnSerializeTransform
{
    OnlyPosition = 0,

    OnlyRotation = 1,

    OnlyScale = 2,

    PositionAndRotation = 3,

    All = 4
}

public enum OwnershipOption
{
    Fixed = 0,

    Takeover = 1,

    Request = 2
}

public enum PhotonLogLevel
{
    ErrorsOnly = 0,

    Informational = 1,

    Full = 2
}

public enum ServerConnection
{
    MasterServer = 0,

    GameServer = 1,

    NameServer = 2
}

public enum ViewSynchronization
{
    Off = 0,

    ReliableDeltaCompressed = 1,

    Unreliable = 2,

    UnreliableOnChange = 3
}

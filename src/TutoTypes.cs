/// <summary>
/// The swipe or tap an in-game tutorial hint asks for.
/// </summary>
public enum TutoTypes {forLeft, forRight, forJumpUp, click}

/// <summary>
/// The colour channel a ColorValues entry drives.
/// </summary>
public enum colorName {red, green, blue}

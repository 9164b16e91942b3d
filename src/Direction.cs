/// <summary>
/// The six shake directions HandShakev2 picks at random (values 0..5).
/// </summary>
public enum Direction { Up, Down, Left, Right, Forward, Back }

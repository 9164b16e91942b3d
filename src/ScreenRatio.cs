/// <summary>
/// Screen aspect class computed by Device; RatioUnset until computed.
/// </summary>
public enum ScreenRatio { RatioUnset, Ratio43, Ratio32, Ratio1610, Ratio169 }

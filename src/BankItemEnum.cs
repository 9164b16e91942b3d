/// <summary>
/// Kind of a bank pack (BankObject.bankenum); no member is read.
/// </summary>
public enum BankItemEnum { }

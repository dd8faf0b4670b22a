/// <summary>
/// Eight account names; their underlying int values run from 0 to 7.
/// </summary>
public enum AccountName { SeldaTor, JalvaNex, GarleTec, BrameFen, TalriZa, BrataLio, SelvaLin, RenbeBex };

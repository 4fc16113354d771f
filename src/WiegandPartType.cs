namespace Wiegand_Monitor
{
    /// <summary>
    /// What a WiegandPart holds; frmMain picks the colour and label of a part by it.
    /// </summary>
    public enum WiegandPartType
    {
        ID,
        FacilityCode,
        SiteCode,
        IssueNumber,
        Bit0,
        EvenParity,
        OddParity,
        CheckSum,
        XORbit
    }
}

/// <summary>
/// Where the AdMob banner stands; TsAdsManager compares the name "Top".
/// </summary>
public enum AMPosition { Top, Bottom };

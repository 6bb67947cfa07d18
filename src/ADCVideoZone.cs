/// <summary>
/// XXX動画広告で使われるゾーン情報のモデルクラスです.
/// </summary>
public class ADCVideoZone
{

	/// <summary>
	/// ゾーンのタイプを格納
	/// </summary>
	public ADCVideoZoneType zoneType;

	/// <summary>
	/// ゾーンのIDを格納
	/// </summary>
	public string zoneId = string.Empty;

	/// <summary>
	/// ゾーンのIDとタイプを格納するコンストラクターです.
	/// </summary>
	/// <param name="newZoneId">新しいゾーンID.</param>
	/// <param name="newVideoZoneType">新しいゾーンのタイプ.</param>
	public ADCVideoZone(string newZoneId, ADCVideoZoneType newVideoZoneType)
	{
		// The zone ID and type are stored as given; neither is checked, so a null ID replaces the
		// empty-string default.
		zoneId = newZoneId;
		zoneType = newVideoZoneType;
	}
}

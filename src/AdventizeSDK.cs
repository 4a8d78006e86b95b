using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;

public class OfferWallItem
{
	public string Name;
	public string Description;
	public string Cost;
	public double Payout;
	public string IconUrl;
	public string ClickUrl;
	public string Id;
	public string AppId;
	public string CampaignId;
	public string TimeToReward;
	public bool Expired;
	public bool SimpleItem;
	public bool OnetimeItem;
	public bool isStimulated;

	public OfferWallItem(string _Name, string _Description, string _Cost, string _Payout, string _IconUrl, string _ClickUrl, string _Id, string _AppId, string _CampaignId, string _TimeToReward, bool _Expired, bool _SimpleItem, bool _OnetimeItem)
	{
		Name = _Name;
		Description = _Description;
		Cost = _Cost;
		double.TryParse(_Payout, out Payout);
		IconUrl = _IconUrl;
		ClickUrl = _ClickUrl;
		Id = _Id;
		AppId = _AppId;
		CampaignId = _CampaignId;
		TimeToReward = _TimeToReward;
		Expired = _Expired;
		SimpleItem = _SimpleItem;
		OnetimeItem = _OnetimeItem;
	}
}

public class AdventizeSDK
{
#if UNITY_IPHONE && !UNITY_EDITOR
	[DllImport ("__Internal")]
	private static extern void _createAdvertiser(string appId, string secret);

	[DllImport ("__Internal")]
	private static extern void _sendAction(string action);

	[DllImport ("__Internal")]
	private static extern void _setUserId(string id);

	[DllImport ("__Internal")]
	private static extern void _startSession();

	[DllImport ("__Internal")]
	private static extern void _stopSession();

	[DllImport ("__Internal")]
	private static extern void _createPublisher(string appId, string secret);

	[DllImport ("__Internal")]
	private static extern void _setUserRate(long rate);

	[DllImport ("__Internal")]
	private static extern void _askForBanners(Location[] location, int arrayLen);

	[DllImport ("__Internal")]
	private static extern void _getOffers();

	public AdventizeSDK (string appId, string secret)
	{
		_createPublisher (appId, secret);
	}

	public void startSession()
	{
		_startSession ();
	}

	public void sendAction(string action)
	{
		_sendAction (action);
	}

	public void setUserId(string userId)
	{
		_setUserId (userId);
	}

	public void setUserRate(long userRate)
	{
		_setUserRate (userRate);
	}

	public void askForBanners(Location[] locations)
	{
		_askForBanners (locations, locations.Length);
	}

	static bool m_isResponse;
	static OfferWallItem[] m_ItemsResponse;
	public IEnumerator GetOffers(System.Action<OfferWallItem[]> _Success, System.Action _Fail)
	{
		m_isResponse = false;
		m_ItemsResponse = null;
		_getOffers();
		while(!m_isResponse)
		{
			yield return null;
		}
		if(m_ItemsResponse == null || m_ItemsResponse.Length == 0)
		{
			if(_Fail != null)
				_Fail();
		}
		else
		{
			if(_Success != null)
				_Success(m_ItemsResponse);
		}
	}

	static void OnResponse(OfferWallItem[] _items)
	{
		m_ItemsResponse = _items;
		m_isResponse = true;
	}

	public void stopSession()
	{
		_stopSession ();
	}

	public struct Location
	{
		public string locationName;
		public int x;
		public int y;
		public int width; 
		public int height;

		public Location (string locationName, int x, int y, int width, int height)
		{
			this.locationName = locationName;
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Location (string locationName)
		{
			this.locationName = locationName;
			x = y = width = height = 0;
		}
	}
#endif
}

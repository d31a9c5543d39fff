/*
 * Persistent singleton that downloads a promo image at start. When an IShowPromo requester asks,
 * it shows the image or, if the image is not loaded yet, retries the download and reports the
 * promo closed at once. Every path that hides the promo calls back the most recent requester, so
 * ShowPromo must run before the click and close handlers.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PromoManager : MonoBehaviour
{
	public static PromoManager Instance;

	[SerializeField] private GameObject _promoPanel;
	[SerializeField] private Image _promoImage;

	private string _imageURL = "http://promo-banners.example/banners/bigbanner06.png";
    private string _storeUrl = "https://play.google.com/store/apps/details?id=com.example.promo.game";

	private bool _isImgLoaded;

	private IShowPromo _lastRequester;

	/// <summary>
	/// Stored in PlayerPrefs as 1 or 0 and saved right away, so it survives restarts.
	/// </summary>
	public static bool PromoShown
	{
		get
		{
			return PlayerPrefs.GetInt("PromoShown", 0) == 1;
		}

		set
		{
			PlayerPrefs.SetInt("PromoShown", value ? 1 : 0);
            PlayerPrefs.Save();
		}
	}

	private void Awake()
	{
		if(!Instance)
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if(Instance != this)
		{
			Destroy(gameObject);
		}
	}

	private void Start()
	{
		TryLoadImg();
	}

	private void TryLoadImg()
	{
		// Stops any pending download so that repeated retries never run two at once.
		StopAllCoroutines();
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			StartCoroutine(DownloadImage(_imageURL));
		}
	}

	private IEnumerator DownloadImage(string imageUrl)
	{
		WWW www = new WWW(imageUrl);
		yield return www;
		if (www.error != null)
			yield break;

		// LoadImageIntoTexture replaces the 2x2 starting size with the image's own size.
		Texture2D loadedTexture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
		www.LoadImageIntoTexture(loadedTexture);
		www.Dispose();
		_promoImage.sprite = Sprite.Create(loadedTexture, new Rect(0, 0, loadedTexture.width, loadedTexture.height), new Vector2(0.5f, 0.5f));
		_promoImage.SetNativeSize();

		_isImgLoaded = true;
	}

	public void OnClickPromo()
	{
		Application.OpenURL(_storeUrl);
		_promoPanel.SetActive(false);

		PromoShown = true;
		OnPromoHide();
		
		AnalyticManager.Instance.PromoClick();
	}

	public void ShowPromo(IShowPromo requester)
	{
		_lastRequester = requester;
		if (_isImgLoaded)
		{
			_promoPanel.SetActive(true);
		}
		else
		{
			TryLoadImg();
			OnPromoHide();
		}
	}

	public void ClosePromo()
	{
		_promoPanel.SetActive(false);
		OnPromoHide();

		AnalyticManager.Instance.PromoClose();
	}

	private void OnPromoHide()
	{
		_lastRequester.OnPromoClosed();
	}
}

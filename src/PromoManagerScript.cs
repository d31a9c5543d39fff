/*
 * Fetches a comma-separated pair of image URL and store URL from a server and checks that the
 * store URL is an absolute http or https address. It then downloads the image and shows the promo
 * panel. Nothing is shown if there is no connection, no comma, a bad store URL or an image error.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PromoManagerScript : MonoBehaviour
{
	private const string ServerUrl = "http://promo-list.example";

	public GameObject PromoPanel;
	public Image PromoImage;

	private string _imageURL;
	private string _storeUrl;

	private void Start()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			StartCoroutine(DownloadList());
		}
	}

	private IEnumerator DownloadList()
	{
		WWW www = new WWW(ServerUrl);
		yield return www;
		string listContent = www.text;
		// Only the first comma splits: "a.png,b,c" gives image "a.png" and store "b,c".
		int indexOfDivider = listContent.IndexOf(",");
		if (indexOfDivider < 0)
		{
			yield break;
		}
		_imageURL = listContent.Remove(indexOfDivider);
		_storeUrl = listContent.Substring(indexOfDivider + 1);
		if (!IsWebUrl(_storeUrl))
		{
			_storeUrl = null;
			yield break;
		}

		StartCoroutine(DownloadImage(_imageURL));
	}

	/// <summary>
	/// Rejects relative paths and any other scheme, such as file or ftp.
	/// </summary>
	private static bool IsWebUrl(string url)
	{
		Uri uri;
		return Uri.TryCreate(url, UriKind.Absolute, out uri)
			&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
	}

	private IEnumerator DownloadImage(string imageUrl)
	{
		WWW www = new WWW(imageUrl);
		yield return www;
		if (www.error != null)
			yield break;

		Texture2D loadedTexture = new Texture2D(2, 2, TextureFormat.RGBA32, false);
		www.LoadImageIntoTexture(loadedTexture);
		www.Dispose();
		PromoImage.sprite = Sprite.Create(loadedTexture, new Rect(0, 0, loadedTexture.width, loadedTexture.height), new Vector2(0.5f, 0.5f));
		PromoImage.SetNativeSize();

		// The panel opens only after a successful image load.
		ShowPromo();
	}

	public void OnClickPromo()
	{
		Application.OpenURL(_storeUrl);
		PromoPanel.SetActive(false);

		AnalyticManager.Instance.PromoClick();
	}

	public void ShowPromo()
	{
		PromoPanel.SetActive(true);
	}

	public void ClosePromo()
	{
		PromoPanel.SetActive(false);

		AnalyticManager.Instance.PromoClose();
	}
}

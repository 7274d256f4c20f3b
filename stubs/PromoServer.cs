// Stand-in for the studio's promotion server: on a loopback port it serves the plist config that
// GetLink downloads (every key that the scripts read) and a blank 2x2 PNG for any other path, so a
// downloaded image differs from the 1x1 textures the scripts start with, and points WWW at itself.
using System;
using System.Text;

namespace EngineHost
{
	public static class PromoServer
	{
		public static readonly byte[] BlankPng = Convert.FromBase64String(
			"iVBORw0KGgoAAAANSUhEUgAAAAIAAAACCAYAAABytg0kAAAAC0lEQVR4nGNgQAcAABIAAXfx+gAAAAAASUVORK5CYII=");

		/// <summary>Store links are https://promo.example/store/KEY, images https://promo.example/img/KEY.png.</summary>
		public static string Config()
		{
			StringBuilder plist = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<plist version=\"1.0\">\n<dict>\n");
			Entry(plist, "SwapBanners", "NO");
			Entry(plist, "CanshowPromotionIcons", "YES");
			Entry(plist, "CanShowPromotionBanner", "YES");
			for (int i = 1; i <= 7; i++)
			{
				if (i <= 2)
				{
					Entry(plist, "PortraitBottomBanner" + i + "ImageUrl", "https://promo.example/img/bottom" + i + ".png");
					Entry(plist, "PortraitDialgueBanner" + i + "ImageUrl", "https://promo.example/img/dialogue" + i + ".png");
					Entry(plist, "LandScapeBanner" + i + "ImageUrl", "https://promo.example/img/landscape" + i + ".png");
					Entry(plist, "Banner" + i + "StoreUrl", "https://promo.example/store/banner" + i);
				}
				Entry(plist, "Image" + i + "Url", "https://promo.example/img/game" + i + ".png");
				Entry(plist, "Game" + i + "Url", "https://promo.example/store/game" + i);
				Entry(plist, "Dialog" + i + "BannerImageUrl", "https://promo.example/img/dialog" + i + ".png");
				Entry(plist, "Dialog" + i + "BannerStoreUrl", "https://promo.example/store/dialog" + i);
			}
			return plist.Append("</dict>\n</plist>\n").ToString();
		}

		static void Entry(StringBuilder plist, string key, string value)
		{
			plist.Append("\t<key>" + key + "</key>\n\t<string>" + value + "</string>\n");
		}

		public static string Start()
		{
			return Host.Serve(path => path.EndsWith(".plist") ? Encoding.UTF8.GetBytes(Config()) : BlankPng);
		}
	}
}

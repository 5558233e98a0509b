// Stand-in for the Google Mobile Ads plugin's ad request: it carries nothing, as no request is sent.
namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}
}

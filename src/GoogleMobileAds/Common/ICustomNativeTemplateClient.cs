/*
 * Exposes a loaded custom native template ad: its template id, named text and image-byte assets,
 * and click and impression reporting.
 */
using GoogleMobileAds.Api;
using System.Collections.Generic;

namespace GoogleMobileAds.Common {
    public interface ICustomNativeTemplateClient {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}

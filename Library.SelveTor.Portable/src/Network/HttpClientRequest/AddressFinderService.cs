/*
 * Exposes three address lookups, by text, by retrieve id and by container id, as awaitable calls
 * that return ApiResponse results instead of using callbacks. Each builds its URL from the same
 * FindAddressPostcodeUrl helpers as the callback-based request classes and passes a token that
 * cancels after 25 seconds. The overrides tell HttpClientWrapper that no auth token is needed,
 * which error mapper to use and which fixed Origin header to send.
 */
using Library.SelveTor.Portable.Models.AddressSearch;
using Library.SelveTor.Portable.Models.HttpHelper;
using Library.SelveTor.Portable.Network.ApiUrls;
using Library.SelveTor.Portable.Torvarel.Errors;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Library.SelveTor.Portable.Network.HttpClientRequest;

public class AddressFinderService : HttpClientWrapper
{
    public AddressFinderService(HttpClient httpClient, HttpHelperModel helperModel) : base(httpClient, helperModel, 300)
    {
    }

    public Task<ApiResponse<AddressItemsResponse>> GetGroupedResultAsync(string text)
    {
        var url = FindAddressPostcodeUrl.GetCaptureTextUrl(text);

        // Each call creates its own 25-second token source, so one slow lookup does not shorten
        // the time given to another.
        return UpdateWhenCompleted(GetAsync<AddressItemsResponse>(url, new CancellationTokenSource(TimeSpan.FromSeconds(25)).Token));
    }

    public Task<ApiResponse<AddressItemResponse>> GetSingleResultByIdAsync(string id)
    {
        var url = FindAddressPostcodeUrl.GetRetrieveUrl(id);

        return UpdateWhenCompleted(GetAsync<AddressItemResponse>(url, new CancellationTokenSource(TimeSpan.FromSeconds(25)).Token));
    }

    public Task<ApiResponse<AddressItemsResponse>> GetAddressesByIdAsync(string id)
    {
        var url = FindAddressPostcodeUrl.GetCaptureContainerUrl(id);

        return UpdateWhenCompleted(GetAsync<AddressItemsResponse>(url, new CancellationTokenSource(TimeSpan.FromSeconds(25)).Token));
    }

    public override bool RequiresAuthToken() => false;

    public override IApiErrorMapper GetApiErrorMapper() => new AddressFindApiErrorMapper();

    public override Dictionary<string, string> SetHeaders()
    {
        return new Dictionary<string, string> { { "Origin", "consumermobile.example" } };
    }
}

/*
 * Describes the book-collection what-size-is-your-item step, using the Options template, with no
 * extra view data.
 */
namespace Library.SelveTor.Portable.Torvarel.ViewTypes;

#nullable enable

public class TorvarelViewTypeConsumerCollectionsBookCollectionWhatSizeIsYourItem : TorvarelViewTypeConsumerCollectionsBase
{
    public override string PageApplicationStep => "WhatSizeIsYourItem";
    public override string[] Tags => new[] { "Collection", "BookCollection", "WhatSizeIsYourItem" };
    public override TorvarelTemplateType? PageTemplate => TorvarelTemplateType.Options;
}

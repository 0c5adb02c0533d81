// Stand-in of PlayFab's client models for the catalog and the title news: the fields the game's code sets and reads.
using System;
using System.Collections.Generic;

namespace PlayFab.ClientModels
{
    [Serializable]
    public class GetCatalogItemsRequest
    {
        public string CatalogVersion;
    }

    [Serializable]
    public class GetCatalogItemsResult
    {
        public List<CatalogItem> Catalog;
    }

    [Serializable]
    public class CatalogItem
    {
        public string ItemClass;
        public string DisplayName;
        public string CustomData;
    }

    [Serializable]
    public class GetTitleNewsRequest
    {
    }

    [Serializable]
    public class GetTitleNewsResult
    {
        public List<TitleNewsItem> News;
    }

    // The game's code only passes the list on; it reads no field of an item.
    [Serializable]
    public class TitleNewsItem
    {
    }
}

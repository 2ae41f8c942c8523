namespace GarneVex.Core.Interface.PopupContent
{
    //弹窗类型
    public enum PopupType
    {
        /// <summary>
        /// The multipleimages
        /// </summary>
        MultipleImages = 3,
        /// <summary>
        /// The htmlcontent
        /// </summary>
        HtmlContent = 2,
        /// <summary>
        /// The singlevideo
        /// </summary>
        SingleVideo = 5,
        /// <summary>
        /// The singlepanoramicview
        /// </summary>
        SinglePanoramicView = 4,
        /// <summary>
        /// The embedwebpages
        /// </summary>
        EmbedWebPages = 0,
        /// <summary>
        /// The externallinkfile
        /// </summary>
        ExternalLinkFile = 1,
        /// <summary>
        /// The wordimage
        /// </summary>
        WordImage = 6
    }
}

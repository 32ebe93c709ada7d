using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad failed to load event args.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="GoogleMobileAds.Api.AdFailedToLoadEventArgs"/> class.
        /// </summary>
        public AdFailedToLoadEventArgs()
        {
        }

        /// <summary>
        /// Gets the failed load reason message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }
    }
}

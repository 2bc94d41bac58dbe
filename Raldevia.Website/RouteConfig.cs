/*
 * Builds the site's URL map. Friendly URL support is enabled first, then explicit page routes are
 * added, each linking a route name and a URL pattern to a physical .aspx file. The menu routes
 * added by RaldeviaWebsiteBase.BindMenuRoutes are placed between the search and property groups.
 * Routes are tried in the order they are added and the first match wins. A URL that could fit two
 * patterns therefore goes to the one registered earlier, so a new specific route must come before
 * any broader pattern that would also match it. Route names must be unique within the collection.
 */
using System.Web;
using System.Web.Routing;
using Microsoft.AspNet.FriendlyUrls;

namespace Raldevia.Website
{
    public static class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            // Default settings are used, and friendly URL support is switched on before any
            // explicit route is added.
            Microsoft.AspNet.FriendlyUrls.FriendlyUrlSettings settings = new Microsoft.AspNet.FriendlyUrls.FriendlyUrlSettings();
            routes.EnableFriendlyUrls(settings);


            // These four cowork thank-you URLs and the plain "offers/thankyou" below all serve the
            // same thankyou page.
            routes.MapPageRoute(
               "offers.cowork",
               "cowork247/offers/thankyou",
               "~/offers/thankyou.aspx"
           );

            routes.MapPageRoute(
              "offers.cowork.sharedspaces",
              "cowork247/shared-office-spaces-247/offers/thankyou",
              "~/offers/thankyou.aspx"
          );

            routes.MapPageRoute(
              "offers.cowork.officespaces",
              "cowork247/office-spaces-247/offers/thankyou",
              "~/offers/thankyou.aspx"
          );

            routes.MapPageRoute(
              "offers.cowork.workspaces",
              "cowork247/work-spaces-247/offers/thankyou",
              "~/offers/thankyou.aspx"
          );

            routes.MapPageRoute(
               "offers.thankyou",
               "offers/thankyou",
               "~/offers/thankyou.aspx"
           );

            //City Based LP - Without Thankyou
            routes.MapPageRoute(
             "lp.hyderabad",
             "lp/hyderabad/{keywords}",
             "~/lp/hyderabad/default.aspx"
         );

            // {keywords} matches any single segment, so "lp/chennai/abc" reaches the Chennai
            // landing page with keywords = "abc".
            routes.MapPageRoute(
             "lp.chennai",
             "lp/chennai/{keywords}",
             "~/lp/chennai/default.aspx"
         );

            routes.MapPageRoute(
             "lp.bangalore",
             "lp/bangalore/{keywords}",
             "~/lp/bangalore/default.aspx"
         );

            //City Based LP - With Thankyou
            routes.MapPageRoute(
            "lp.hyderabad.thankyou",
            "lp/hyderabad/thankyou",
            "~/lp/hyderabad/thankyou.aspx"
        );

            routes.MapPageRoute(
              "lp.chennai.thankyou",
              "lp/chennai/thankyou",
              "~/lp/chennai/thankyou.aspx"
         );

            routes.MapPageRoute(
              "lp.bangalore.thankyou",
              "lp/bangalore/thankyou",
              "~/lp/bangalore/thankyou.aspx"
         );

            // These take one segment between the city and "thankyou". For example,
            // "lp/hyderabad/abc/thankyou" sets keywords = "abc" and serves the Hyderabad thankyou
            // page.
            routes.MapPageRoute(
              "lp.hyderabad.thankyou1",
              "lp/hyderabad/{keywords}/thankyou",
              "~/lp/hyderabad/thankyou.aspx"
          );

            routes.MapPageRoute(
              "lp.chennai.thankyou1",
              "lp/chennai/{keywords}/thankyou",
              "~/lp/chennai/thankyou.aspx"
         );

            routes.MapPageRoute(
              "lp.bangalore.thankyou1",
              "lp/bangalore/{keywords}/thankyou",
              "~/lp/bangalore/thankyou.aspx"
         );
            #region " LandingPages "

            // Every route in this region maps to the same ~/landingpages/default.aspx, so that
            // page receives a number of different URL shapes.
            routes.MapPageRoute(
             "landingpages",
             "landingpages",
             "~/landingpages/default.aspx"
         );
            // Conflux 
            routes.MapPageRoute(
             "conflux",
             "conflux",
             "~/landingpages/default.aspx"
         );

            routes.MapPageRoute(
           "bangalorelandingpagenewlaunch",
           "bangalore/marthahalli-kundanahalli-btm-newlaunch",
           "~/landingpages/default.aspx"
       );

            routes.MapPageRoute(
           "bangalorelandingpagenewlaunchthankyou",
           "bangalore/marthahalli-kundanahalli-btm-newlaunch/thankyou",
           "~/landingpages/default.aspx"
       );

            // {type} is any single segment. For example, "chennai/abc/offers" has three segments
            // and sets type = "abc". It is registered before the four-segment property routes
            // further down.
            routes.MapPageRoute(
                "chennailandingpage",
                "chennai/{type}/offers",
                "~/landingpages/default.aspx"
            );

            // "chennai/abc/offers/thankyou" has four segments, as property02 does. Because this
            // route is added earlier, such a URL reaches the landing page and not property.aspx.
            routes.MapPageRoute(
                "chennailandingpage_thankyou",
                "chennai/{type}/offers/thankyou",
                "~/landingpages/default.aspx"
            );

            routes.MapPageRoute(
               "hyderabadlandingpage",
               "hyderabad/{type}/offers",
               "~/landingpages/default.aspx"
           );

            routes.MapPageRoute(
               "hyderabadlandingpage_thankyou",
               "hyderabad/{type}/offers/thankyou",
               "~/landingpages/default.aspx"
           );

            routes.MapPageRoute(
               "bangalorelandingpage",
               "bangalore/{type}/offers",
               "~/landingpages/default.aspx"
           );

            routes.MapPageRoute(
               "bangalorelandingpage_thankyou",
               "bangalore/{type}/offers/thankyou",
               "~/landingpages/default.aspx"
           );


            #endregion

            #region " MyAccount Portal "

            // Login, signup, forgotpassword, resetpassword and changepassword all map to
            // ~/myaccount/default.aspx. The physical page is the same for each, and only the
            // requested URL differs.
            routes.MapPageRoute(
               "login",
               "login",
               "~/myaccount/default.aspx"
           );

            routes.MapPageRoute(
               "signup",
               "signup",
               "~/myaccount/default.aspx"
           );

            // The URL here keeps its .aspx extension ("home.aspx") but is served from the
            // myaccount folder.
            routes.MapPageRoute(
               "home",
               "home.aspx",
               "~/myaccount/home.aspx"
           );

            routes.MapPageRoute(
                "book",
                "book",
                "~/myaccount/book.aspx"
            );

            routes.MapPageRoute(
                "dashboard",
                "dashboard",
                "~/myaccount/dashboard.aspx"
            );

            routes.MapPageRoute(
                "customerprofile",
                "customerprofile",
                "~/myaccount/customerprofile.aspx"
            );

            routes.MapPageRoute(
                "forgotpassword",
                "forgotpassword",
                "~/myaccount/default.aspx"
            );


            routes.MapPageRoute(
               "resetpassword",
               "resetpassword",
               "~/myaccount/default.aspx"
           );

            routes.MapPageRoute(
               "changepassword",
               "changepassword",
               "~/myaccount/default.aspx"
           );

            routes.MapPageRoute(
                "customeraccounts",
                "customeraccounts",
                "~/myaccount/customeraccounts.aspx"
            );
            #endregion

            // The catch-all {*eventcode} takes the rest of the path, slashes included.
            // "community/events/a/b" gives eventcode = "a/b".
            routes.MapPageRoute(
               "community",
               "community/events/{*eventcode}",
               "~/events.aspx"
           );

            #region " Feedback "
            // Each feedback kind passes its target id as {FeedbackForId}, and all of them share
            // feedback.aspx.
            routes.MapPageRoute("feedback-schedulevisit",
                                "feedback/schedulevisit/{FeedbackForId}",
                                "~/feedback/feedback.aspx");

            routes.MapPageRoute("feedback-movein",
                                "feedback/movein/{FeedbackForId}",
                                "~/feedback/feedback.aspx");

            routes.MapPageRoute("feedback-checkout",
                                "feedback/checkout/{FeedbackForId}",
                                "~/feedback/feedback.aspx");

            routes.MapPageRoute("feedback-event",
                                "feedback/event/{FeedbackForId}",
                                "~/feedback/feedback.aspx");

            // The food variant needs two segments after "food". "feedback/food/12/34" gives
            // FeedbackForId = "12" and OrderId = "34", while "feedback/food/12" matches none of
            // these routes.
            routes.MapPageRoute("feedback-food",
                                "feedback/food/{FeedbackForId}/{OrderId}",
                                "~/feedback/feedback.aspx");
            #endregion

            #region " MyAccount Portal "
            routes.MapPageRoute(
               "emailverification",
               "emailverification",
               "~/myaccount/emailverification.aspx"
           );
           

            routes.MapPageRoute(
                "emailidchange",
                "emailidchange",
                "~/myaccount/emailidchange.aspx"
            );

            #endregion

            #region "Career"

            // The bare "career" URL is served by the careers redirect page.
            routes.MapPageRoute(
                "career",
                "career",
                "~/careers/redirect.aspx"
            );

            #region " Achievements "
             routes.MapPageRoute(
                "awards-recognition",
                "awards-recognition",
                "~/awards-recognition"
            );

             // The catch-all takes everything after "awards-recognition/" as achievementid for the
             // view page.
             routes.MapPageRoute(
               "awards-recognition-details",
               "awards-recognition/{*achievementid}",
               "~/awards-recognition/view.aspx"
           );
            #endregion

            #region "  Handbook  Permanent Redirect "

            // Both old flipbook URLs, with and without "/index", go to the same permanent
            // redirection page.
            routes.MapPageRoute(
                "handbookpr",
                "flipbook/flipbook/index",
                "~/handbook/permanentredirection.aspx"
            );

            routes.MapPageRoute(
                "handbookpr1",
                "flipbook/flipbook",
                "~/handbook/permanentredirection.aspx"
            );
            #endregion

            #endregion

            #region " Crop360 "

          #region "Corporate schedule visit landing page."
            // Two literal corporate URLs, each with its own page; neither takes parameters.
            routes.MapPageRoute(
               "corporate",
               "corporate",
               "~/corporate/default.aspx"
           );

            routes.MapPageRoute(
             "corporateoffline",
             "corporate/offline",
             "~/corporate/offline.aspx"
            );
          #endregion

            #region " MyAccount Portal "
          
            // These myaccount pages use a literal URL equal to their file name.
            routes.MapPageRoute(
                "offlinepayment",
                "offlinepayment",
                "~/myaccount/offlinepayment.aspx"
            );

            routes.MapPageRoute(
                "mydues",
                "mydues",
                "~/myaccount/mydues.aspx"
            );

            #endregion



            #region " App Mobile View "
            // App Mobile view
            routes.MapPageRoute(
               "checkoutfeedback",
               "appview/checkoutfeedback",
               "~/appview/checkoutfeedback.aspx"
           );

            // App Mobile view
            routes.MapPageRoute(
                "refunddetails",
               "appview/refunddetails",
               "~/appview/refunddetails.aspx"
           );

            // The app mobile view routes each map one literal "appview/..." URL to the page of the
            // same name.
            routes.MapPageRoute(
                "tickettnc",
               "appview/tickettnc",
               "~/appview/tickettnc.aspx"
           );

            #endregion

            #region " Search "
            // This literal route is added before the menu routes, so "search" cannot be taken by
            // any menu route.
            routes.MapPageRoute(
                "search",
                "search",
                "~/search.aspx"
            );

            // Menu routes from the shared base class are added here. They are tried after
            // everything above but before the property, album and 360 routes below, so a menu URL
            // with the same shape as a property URL reaches the menu page.
            Common.RaldeviaWebsiteBase.BindMenuRoutes(routes);
            #endregion

            #region " Property "

            // Bare "property" URL, with no route values.
            routes.MapPageRoute(
                "property",
                "property",
                "~/property.aspx"
            );

            // Takes exactly four segments beginning with the city. For example, "bangalore/a/b/c"
            // gives area = "a", propertyname = "b" and propertylink = "c".
            routes.MapPageRoute(
                "property01",
                "bangalore/{area}/{propertyname}/{propertylink}",
                "~/property.aspx"
            );


            routes.MapPageRoute(
                "property02",
                "chennai/{area}/{propertyname}/{propertylink}",
                "~/property.aspx"
            );

            routes.MapPageRoute(
                "property03",
                "hyderabad/{area}/{propertyname}/{propertylink}",
                "~/property.aspx"
            );

            #endregion


            #region " Property Album "


            // The album routes add a fifth literal segment "album", so they never collide with the
            // four-segment property routes.
            routes.MapPageRoute(
                "propertyAlbum01",
                "bangalore/{area}/{propertyname}/{propertylink}/album",
                "~/propertyalbum.aspx"
            );


            routes.MapPageRoute(
                "propertyAlbum02",
                "chennai/{area}/{propertyname}/{propertylink}/album",
                "~/propertyalbum.aspx"
            );

            routes.MapPageRoute(
                "propertyAlbum03",
                "hyderabad/{area}/{propertyname}/{propertylink}/album",
                "~/propertyalbum.aspx"
            );

            #endregion


            #region " Propert Virtual Reality "


            // These work the same way as the album routes but end in "360", and they serve the
            // virtual reality page.
            routes.MapPageRoute(
                "propertyVirtualreality01",
                "bangalore/{area}/{propertyname}/{propertylink}/360",
                "~/propertyvirtualreality.aspx"
            );


            routes.MapPageRoute(
                "propertyVirtualreality02",
                "chennai/{area}/{propertyname}/{propertylink}/360",
                "~/propertyvirtualreality.aspx"
            );

            routes.MapPageRoute(
                "propertyVirtualreality03",
                "hyderabad/{area}/{propertyname}/{propertylink}/360",
                "~/propertyvirtualreality.aspx"
            );

            #endregion

            #endregion


        }
    }
}

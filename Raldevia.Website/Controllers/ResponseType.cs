/*
 * Enum with two values, String and ResponseObject, for telling two kinds of response apart.
 */
using System;
using System.Web;
using System.Net.Http;
using System.Net.NetworkInformation;

using Newtonsoft.Json;


namespace Raldevia.Website.Controllers
{
    enum ResponseType
    {
        String,
        ResponseObject
    }
}

using System;
using System.Web;
using System.Net.Http;
using System.Net.NetworkInformation;

using Newtonsoft.Json;

using MCPG.CCA.Util;

namespace Raldevia.Website.Controllers
{
    enum ResponseType
    {
        String,
        ResponseObject
    }
}

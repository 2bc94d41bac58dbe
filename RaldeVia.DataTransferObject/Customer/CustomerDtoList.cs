/*
 * Wraps a list of customer records so they travel as one object.
 */
namespace RaldeVia.DataTransferObject
{
    using System.Collections.Generic;
    public class CustomerDtoList
    {
        public List<CustomerDto> CustomerDetails { get; set; }

    }

}

/*
 * Tags each tracked DNS-SD handle as a browser, resolver or A-record query.
 */
namespace MDNSServices
{
	enum ServiceRefType
	{
		Browser,
		Resolver,
		Query
	}
}

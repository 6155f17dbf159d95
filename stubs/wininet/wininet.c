/* Stand-in for wininet.dll's InternetGetConnectedState (Windows only): connected when a
   non-loopback network interface is up and has an IPv4 or IPv6 address. */
#include <stddef.h>
#include <ifaddrs.h>
#include <net/if.h>
#include <sys/socket.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *lpdwFlags, int dwReserved)
{
	struct ifaddrs *list, *a;
	int connected = 0;

	(void)dwReserved;
	if (getifaddrs(&list) == 0) {
		for (a = list; a != NULL; a = a->ifa_next)
			if (a->ifa_addr != NULL && (a->ifa_flags & IFF_UP) && (a->ifa_flags & IFF_RUNNING)
				&& !(a->ifa_flags & IFF_LOOPBACK)
				&& (a->ifa_addr->sa_family == AF_INET || a->ifa_addr->sa_family == AF_INET6))
				connected = 1;
		freeifaddrs(list);
	}
	if (lpdwFlags != NULL)
		*lpdwFlags = connected ? INTERNET_CONNECTION_LAN : 0;
	return connected;
}

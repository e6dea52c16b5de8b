/* Stand-in for the platform SDK's native library (libmobage on Android, the app itself on iOS):
   only the one entry point that the C# layer calls. It says that the balance request was
   received and answers no balance. */
#include <stdio.h>

void MobageSocialRequestDispatchergetBalance(void)
{
	printf("native SDK stand-in: balance request received\n");
	fflush(stdout);
}

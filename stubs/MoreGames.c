/* Stand-in for the iOS app's native side of the More Games button (MoreGamesButton's
   [DllImport("__Internal")] _showMoreGames): it prints that the more-games screen would open.
   The build makes it into lib__Internal.so beside the start's and the tests' assemblies. */
#include <string.h>
#include <unistd.h>

void _showMoreGames(void)
{
    /* write(2) is unbuffered, so the line stands in order with the program's own output. */
    const char *line = "[MoreGames] more games screen\n";
    write(1, line, strlen(line));
}

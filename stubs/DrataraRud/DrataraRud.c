/*
 * Stand-in for DrataraRud.dll, the library that talks to RUD-2 desk card readers on FTDI serial
 * converters. Written from the SDK's calls only (RUD2Proxy.cs). There is no reader here: the
 * attached readers are the text file named by the environment variable DRATARARUD_STATE, read on
 * every call, one item a line:
 *   reader=FT12345A            a RUD-2 with that FTDI serial number
 *   card=FT12345A:00000012AB   the card held to it
 * Built by stubs/NativeStandIns.targets as libDrataraRud.so, the name Mono resolves
 * "DrataraRud.dll" to.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { RUD_OK = 0, RUD_NOT_FOUND = 1 };

/* Finds "key=serial" (returns "" when found) or "key=serial:value" (returns the value) in the state. */
static int lookup(const char *key, const char *serial, char *value, size_t size)
{
    char line[512];
    const char *path = getenv("DRATARARUD_STATE");
    size_t keylen = strlen(key), serlen = strlen(serial);
    int found = 0;
    FILE *f;
    if (path == NULL || (f = fopen(path, "r")) == NULL)
        return 0;
    while (!found && fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        if (strncmp(line, key, keylen) == 0 && line[keylen] == '=' && strncmp(line + keylen + 1, serial, serlen) == 0) {
            char rest = line[keylen + 1 + serlen];
            if (rest == 0 || rest == ':') {
                snprintf(value, size, "%s", rest ? line + keylen + 2 + serlen : "");
                found = 1;
            }
        }
    }
    fclose(f);
    return found;
}

short rudSetRUD2LED(const char *SerialNumber, int LEDon)
{
    char none[2];
    return lookup("reader", SerialNumber, none, sizeof none) ? RUD_OK : RUD_NOT_FOUND;
}

/* Writes the card held to the reader into CardCode, or an empty string when there is none. */
short rudReadRUD2Proxy(const char *SerialNumber, int Timeout, char *CardCode)
{
    char none[2], code[64];
    CardCode[0] = 0;
    if (!lookup("reader", SerialNumber, none, sizeof none))
        return RUD_NOT_FOUND;
    if (lookup("card", SerialNumber, code, sizeof code))
        snprintf(CardCode, 11, "%.10s", code);
    return RUD_OK;
}

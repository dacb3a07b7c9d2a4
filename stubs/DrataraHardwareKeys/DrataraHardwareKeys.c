/*
 * Stand-in for DrataraHardwareKeys.dll, which reads the hardware key stored in a RUD desk reader.
 * Written from the SDK's calls only (RUD2Proxy.cs). The keys are the text file named by the
 * environment variable DRATARAHARDWAREKEYS_STATE, one line per reader: "key=<serial>:<hex bytes>".
 * rhkGetKeys gives every key of the file packed back to back; the SDK reads them as keys of one
 * length, so keys of other lengths are an error.
 * Built by stubs/NativeStandIns.targets as libDrataraHardwareKeys.so, the name Mono resolves
 * "DrataraHardwareKeys.dll" to.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { RHK_OK = 0, RHK_KEY_NOT_FOUND = 1, RHK_KEY_GET_ERROR = 2 };

unsigned int rhkGetKey(const char *serialNumber, unsigned char *Key, unsigned int *NumberOfReadBytes, unsigned int MAX)
{
    char line[512];
    const char *path = getenv("DRATARAHARDWAREKEYS_STATE");
    size_t serlen = strlen(serialNumber);
    unsigned int result = RHK_KEY_NOT_FOUND;
    FILE *f;
    *NumberOfReadBytes = 0;
    if (path == NULL || (f = fopen(path, "r")) == NULL)
        return RHK_KEY_NOT_FOUND;
    while (result == RHK_KEY_NOT_FOUND && fgets(line, sizeof line, f)) {
        const char *hex;
        unsigned int byte;
        line[strcspn(line, "\r\n")] = 0;
        if (strncmp(line, "key=", 4) != 0 || strncmp(line + 4, serialNumber, serlen) != 0 || line[4 + serlen] != ':')
            continue;
        result = RHK_OK;
        for (hex = line + 5 + serlen; *hex && hex[1]; hex += 2) {
            if (*NumberOfReadBytes == MAX || sscanf(hex, "%2x", &byte) != 1) {
                result = RHK_KEY_GET_ERROR;
                break;
            }
            Key[(*NumberOfReadBytes)++] = (unsigned char)byte;
        }
    }
    fclose(f);
    return result;
}

unsigned int rhkGetKeys(unsigned char *Key, unsigned int *NumberOfReadKeys, unsigned int *NumberOfReadBytes, unsigned int *NumberOfBytesForKey, unsigned int MAX)
{
    char line[512];
    const char *path = getenv("DRATARAHARDWAREKEYS_STATE");
    unsigned int result = RHK_OK, length;
    FILE *f;
    *NumberOfReadKeys = *NumberOfReadBytes = *NumberOfBytesForKey = 0;
    if (path == NULL || (f = fopen(path, "r")) == NULL)
        return RHK_KEY_NOT_FOUND;
    while (result == RHK_OK && fgets(line, sizeof line, f)) {
        char *colon = strchr(line, ':');
        if (strncmp(line, "key=", 4) != 0 || colon == NULL)
            continue;
        *colon = 0;
        result = rhkGetKey(line + 4, Key + *NumberOfReadBytes, &length, MAX - *NumberOfReadBytes);
        if (result == RHK_OK && *NumberOfReadKeys > 0 && length != *NumberOfBytesForKey)
            result = RHK_KEY_GET_ERROR;
        *NumberOfBytesForKey = length;
        *NumberOfReadBytes += length;
        (*NumberOfReadKeys)++;
    }
    fclose(f);
    return result == RHK_OK && *NumberOfReadKeys == 0 ? RHK_KEY_NOT_FOUND : result;
}

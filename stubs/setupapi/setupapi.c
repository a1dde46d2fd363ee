/*
 * Stand-in for Windows' setupapi.dll, so that InfRegister runs under Mono.
 * Only SetupCopyOEMInf, the one function InfRegister calls. The driver store is the folder
 * $WINDIR/INF, made when missing; copies are named oemN.inf. The last error goes out through
 * errno, which Mono reads back for SetLastError = true.
 * Build: gcc -shared -fPIC -o libsetupapi.so setupapi.c
 */
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_PATH_NOT_FOUND 3
#define ERROR_FILE_EXISTS 80
#define ERROR_INSUFFICIENT_BUFFER 122

/* Reads a whole file; returns NULL when it cannot be opened. */
static char *read_file(const char *path, long *size)
{
    FILE *f = fopen(path, "rb");
    if (f == NULL)
        return NULL;
    fseek(f, 0, SEEK_END);
    *size = ftell(f);
    rewind(f);
    char *data = malloc(*size + 1);
    *size = (long)fread(data, 1, *size, f);
    fclose(f);
    return data;
}

/* Puts the store path into the caller's buffer, or fails with ERROR_INSUFFICIENT_BUFFER. */
static int give_path(const char *path, char *dest, int dest_size, int *required, int result)
{
    int needed = (int)strlen(path) + 1;
    if (required != NULL)
        *required = needed;
    if (dest == NULL || dest_size < needed)
    {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    strcpy(dest, path);
    if (!result)
        errno = ERROR_FILE_EXISTS;
    return result;
}

int SetupCopyOEMInf(const char *source, const char *media_location, int media_type, int copy_style,
                    char *dest, int dest_size, int *required, char **component)
{
    const char *windir = getenv("WINDIR");
    char store[4096], path[4200];
    long size, other_size;
    char *data = read_file(source, &size);
    if (data == NULL)
    {
        errno = ERROR_FILE_NOT_FOUND;
        return 0;
    }
    if (windir == NULL)
    {
        free(data);
        errno = ERROR_PATH_NOT_FOUND;
        return 0;
    }
    snprintf(store, sizeof store, "%s/INF", windir);
    mkdir(windir, 0755);
    mkdir(store, 0755);
    for (int n = 0;; n++)
    {
        snprintf(path, sizeof path, "%s/oem%d.inf", store, n);
        char *other = read_file(path, &other_size);
        if (other == NULL)
            break;
        int same = other_size == size && memcmp(other, data, size) == 0;
        free(other);
        if (same)
        {
            /* The store holds this INF already, so the source is not newer. */
            free(data);
            return give_path(path, dest, dest_size, required, 0);
        }
    }
    FILE *copy = fopen(path, "wb");
    if (copy == NULL)
    {
        free(data);
        errno = ERROR_PATH_NOT_FOUND;
        return 0;
    }
    fwrite(data, 1, size, copy);
    fclose(copy);
    free(data);
    return give_path(path, dest, dest_size, required, 1);
}

/*
 * Stand-in for the vendor's AIM API (aimapi.dll), for machines without the
 * plant's control system, written from the project's callers
 * (src/Services/AimApiService.cs), not from the vendor's code or manual.
 * Build: gcc -shared -fPIC -o stubs/aimapi/libaimapi.so stubs/aimapi/aimapi.c
 *
 * Data: the text file named by AIMAPI_DATA, read again at every call.
 * One record a line, words split by blanks; '#' and blank lines skipped.
 *   S <station> <host> <type>   a station (CP); type an int, 500 for a CP
 *   C <compound> [n]            a compound of the last S line
 *   B <block> <type> [n]        a block of the last C line
 * With a count n, a line stands for n names: name001 ... and blocks under
 * a counted C line belong to each compound of its run.
 * Names must fit the slots: station/host 6 chars, compound/block 12 (9 with
 * a count), type 6.
 *
 * Calls return 0, or -1 with reterr: 1018 no records for that name (or an
 * unknown name); 2 AIMAPI_DATA unset or its file unreadable.
 * At most maxnum records a call; more = 1 while more remain, and the next
 * identical call gives the next page. The position is kept per function and
 * reset when the argument changes, after the last page, or on an error.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

struct page { char arg[32]; int pos; };
static struct page sta, cmp, blk;

/* Copies s into slot i of width w, NUL-padded. */
static void put(char *a, int w, int i, const char *s)
{
    memset(a + i * w, 0, w);
    strncpy(a + i * w, s, w - 1);
}

/* Is want the compound of a C line "name [cnt]", or one of its run? */
static int named(const char *want, const char *name, int cnt)
{
    char buf[32];
    int i = 0;

    do
        snprintf(buf, sizeof buf, cnt ? "%s%03d" : "%s", name, ++i);
    while (strcmp(want, buf) && i < cnt);
    return !strcmp(want, buf);
}

/* Puts records pos .. pos+max-1 of kind 'S', 'C' or 'B' under parent into
 * the arrays; returns how many there are in all, -1 without a file. */
static int scan(char kind, const char *parent, int pos, int max,
                char *a, int aw, char *b, int bw, int *types)
{
    char line[160], k, n[20], t[20], nm[32], s[20] = "", c[20] = "";
    int num, cnt, ccnt = 0, r, i, found = 0, in;
    const char *path = getenv("AIMAPI_DATA");
    FILE *f = path ? fopen(path, "r") : NULL;

    if (!f)
        return -1;
    while (fgets(line, sizeof line, f)) {
        t[0] = 0;
        r = sscanf(line, " %c %19s %19s %d", &k, n, t, &num);
        if (r < 2 || k == '#')
            continue;
        cnt = k == 'C' && r > 2 ? atoi(t) : k == 'B' && r > 3 ? num : 0;
        if (k == 'S')
            strcpy(s, n);
        if (k == 'S' || k == 'C') {
            strcpy(c, k == 'C' ? n : "");
            ccnt = cnt;
        }
        if (k != kind)
            continue;
        in = kind == 'S' || (kind == 'C' ? !strcmp(s, parent) : named(parent, c, ccnt));
        for (i = 1; in && i <= (cnt ? cnt : 1); i++, found++) {
            if (found < pos || found >= pos + max)
                continue;
            snprintf(nm, sizeof nm, cnt ? "%s%03d" : "%s", n, i);
            put(a, aw, found - pos, nm);
            if (b)
                put(b, bw, found - pos, t); /* host or block type */
            if (types)
                types[found - pos] = r > 3 ? num : 0;
        }
    }
    fclose(f);
    return found;
}

/* Any of the three calls: paging and error codes. Not thread-safe. */
static int run(struct page *p, char kind, const char *arg, int maxnum,
               int *more, int *actnum, char *a, int aw, char *b, int bw,
               int *types, int *reterr)
{
    int total, left;

    arg = arg ? arg : "";
    if (strcmp(p->arg, arg)) {
        snprintf(p->arg, sizeof p->arg, "%s", arg);
        p->pos = 0;
    }
    *more = *actnum = *reterr = 0;
    total = scan(kind, arg, p->pos, maxnum, a, aw, b, bw, types);
    if (total <= 0) {
        p->pos = 0;
        *reterr = total == 0 ? 1018 : 2;
        return -1;
    }
    left = total - p->pos; /* < 0 if the file shrank */
    *actnum = left < 0 ? 0 : left > maxnum ? maxnum : left;
    *more = left > maxnum;
    p->pos = *more ? p->pos + maxnum : 0;
    return 0;
}

int an_all_sta(int maxnum, int *more, int *actnum, char *sta_array,
               char *host_array, int *sta_type_array, int *reterr)
{
    return run(&sta, 'S', "", maxnum, more, actnum, sta_array, 7,
               host_array, 7, sta_type_array, reterr);
}

int an_all_cmp(const char *cp, int maxnum, int *more, int *actnum,
               char *cmp_array, int *reterr)
{
    return run(&cmp, 'C', cp, maxnum, more, actnum, cmp_array, 13,
               NULL, 0, NULL, reterr);
}

int an_all_blk(const char *cmpnam, int maxnum, int *more, int *actnum,
               char *blknam_array, char *blktyp_array, int *reterr)
{
    return run(&blk, 'B', cmpnam, maxnum, more, actnum, blknam_array, 13,
               blktyp_array, 7, NULL, reterr);
}

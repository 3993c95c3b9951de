/*
 * winclip.c: a stand-in for the Win32 clipboard and global-memory calls that iUtility.iClipboard
 * makes, for running under Mono on Linux. It has only the functions iClipboard calls:
 *   user32:   OpenClipboard, CloseClipboard, EmptyClipboard, SetClipboardData, GetClipboardData,
 *             GetPriorityClipboardFormat, RegisterClipboardFormat
 *   kernel32: GlobalAlloc, GlobalLock, GlobalUnlock, GlobalSize, CopyMemory, RtlMoveMemory
 * The build compiles it into libwinclip.so beside iUtility.dll (iUtility/iUtility.csproj), and
 * iUtility.dll.config maps user32 and kernel32 to it.
 *
 * The clipboard is a folder with one file per format: a registered format is named by its name
 * ("PNG"), a standard one by its number ("8" for CF_DIB). BRIVEZA_CLIPBOARD_DIR names the folder,
 * read at every call; the default is briveza-clipboard under $TMPDIR or /tmp. Registered names keep
 * their ids (0xC000 up, in order of first registration) in the folder's file ".formats", so every
 * process gets the same id for the same name. While a process has the clipboard open it holds a lock
 * on the folder's file ".lock", so another process cannot open it, as in Win32.
 */
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <unistd.h>

#define GMEM_ZEROINIT 0x40

/* A global memory block: the handle is the data pointer, with its size and lock count before it. */
typedef struct { size_t size; size_t locks; } head;
#define HEAD(h) ((head *)(h) - 1)

static int lockfd = -1;     /* >= 0 while this process has the clipboard open */
static void **held;         /* blocks the clipboard owns: given to SetClipboardData or handed out by GetClipboardData */
static size_t nheld;

void *GlobalAlloc(unsigned int flags, size_t bytes)
{
	head *b = (flags & GMEM_ZEROINIT) ? calloc(1, sizeof(head) + bytes) : malloc(sizeof(head) + bytes);
	if (!b)
		return NULL;
	b->size = bytes;
	b->locks = 0;
	return b + 1;
}

void *GlobalLock(void *h)
{
	if (!h)
		return NULL;
	HEAD(h)->locks++;
	return h;
}

int GlobalUnlock(void *h)
{
	if (!h)
		return 0;
	if (HEAD(h)->locks)
		HEAD(h)->locks--;
	return HEAD(h)->locks != 0;
}

size_t GlobalSize(void *h)
{
	return h ? HEAD(h)->size : 0;
}

void CopyMemory(void *dst, const void *src, int size)
{
	memmove(dst, src, size);
}

void RtlMoveMemory(void *dst, const void *src, int size)
{
	memmove(dst, src, size);
}

static const char *folder(void)
{
	static char dir[4096];
	const char *env = getenv("BRIVEZA_CLIPBOARD_DIR");
	const char *tmp = getenv("TMPDIR");
	if (env && *env)
		snprintf(dir, sizeof dir, "%s", env);
	else
		snprintf(dir, sizeof dir, "%s/briveza-clipboard", tmp && *tmp ? tmp : "/tmp");
	mkdir(dir, 0777);
	return dir;
}

/* The id of name in .formats, added at the end when it is not there yet; 0 on failure. */
unsigned int RegisterClipboardFormat(const char *name)
{
	char path[4200], line[1024];
	unsigned int id = 0, n = 0;
	FILE *f;
	snprintf(path, sizeof path, "%s/.formats", folder());
	if (!name || !*name || !(f = fopen(path, "a+")))
		return 0;
	flock(fileno(f), LOCK_EX);
	while (!id && fgets(line, sizeof line, f)) {
		line[strcspn(line, "\n")] = 0;
		if (strcasecmp(line, name) == 0)
			id = 0xC000 + n;
		n++;
	}
	if (!id) {
		fprintf(f, "%s\n", name);
		id = 0xC000 + n;
	}
	fclose(f);
	return id;
}

/* The path of format id's file, or 0 when id is a registered id that no name has. */
static int format_path(unsigned int id, char *path, size_t len)
{
	char line[1024];
	unsigned int n = 0xC000;
	int found = 0;
	FILE *f;
	if (id < 0xC000) {
		snprintf(path, len, "%s/%u", folder(), id);
		return 1;
	}
	snprintf(path, len, "%s/.formats", folder());
	if (!(f = fopen(path, "r")))
		return 0;
	while (!found && fgets(line, sizeof line, f))
		found = n++ == id;
	fclose(f);
	if (!found)
		return 0;
	line[strcspn(line, "\n")] = 0;
	snprintf(path, len, "%s/%s", folder(), line);
	return 1;
}

static void free_held(void)
{
	size_t i;
	for (i = 0; i < nheld; i++)
		free(HEAD(held[i]));
	nheld = 0;
}

static int hold(void *h)
{
	void **p = realloc(held, (nheld + 1) * sizeof *held);
	if (!p)
		return 0;
	held = p;
	held[nheld++] = h;
	return 1;
}

int OpenClipboard(void *owner)
{
	char path[4200];
	if (lockfd >= 0)
		return 1;
	snprintf(path, sizeof path, "%s/.lock", folder());
	lockfd = open(path, O_RDWR | O_CREAT, 0666);
	if (lockfd >= 0 && flock(lockfd, LOCK_EX | LOCK_NB) != 0) {
		close(lockfd);
		lockfd = -1;
		errno = 5; /* ERROR_ACCESS_DENIED, the last error Win32 gives while another window holds it */
	}
	return lockfd >= 0;
}

int CloseClipboard(void)
{
	if (lockfd < 0)
		return 0;
	free_held();
	close(lockfd);
	lockfd = -1;
	return 1;
}

int EmptyClipboard(void)
{
	char path[4200];
	const char *dir;
	DIR *d;
	struct dirent *e;
	if (lockfd < 0)
		return 0;
	free_held();
	dir = folder();
	if (!(d = opendir(dir)))
		return 0;
	while ((e = readdir(d)))
		if (e->d_name[0] != '.') {
			snprintf(path, sizeof path, "%s/%s", dir, e->d_name);
			unlink(path);
		}
	closedir(d);
	return 1;
}

/* Stores the block's bytes as the format's file; the clipboard then owns the block. */
void *SetClipboardData(unsigned int format, void *h)
{
	char path[4200], tmp[4200];
	FILE *f;
	int ok;
	if (lockfd < 0 || !h || !format_path(format, path, sizeof path))
		return NULL;
	snprintf(tmp, sizeof tmp, "%s/.tmp", folder());
	if (!(f = fopen(tmp, "wb")))
		return NULL;
	ok = fwrite(h, 1, GlobalSize(h), f) == GlobalSize(h);
	ok = fclose(f) == 0 && ok;
	if (!ok || rename(tmp, path) != 0 || !hold(h))
		return NULL;
	return h;
}

/* A block holding the format's bytes, owned by the clipboard until it is emptied or closed. */
void *GetClipboardData(unsigned int format)
{
	char path[4200];
	struct stat st;
	void *h;
	FILE *f;
	if (lockfd < 0 || !format_path(format, path, sizeof path) || !(f = fopen(path, "rb")))
		return NULL;
	h = (fstat(fileno(f), &st) == 0) ? GlobalAlloc(0, st.st_size) : NULL;
	if (h && (fread(h, 1, st.st_size, f) != (size_t)st.st_size || !hold(h))) {
		free(HEAD(h));
		h = NULL;
	}
	fclose(f);
	return h;
}

/* 0 when the clipboard is empty, -1 when none of the listed formats is there, else the first listed one that is. */
int GetPriorityClipboardFormat(const unsigned int *list, int count)
{
	char path[4200];
	const char *dir = folder();
	DIR *d = opendir(dir);
	struct dirent *e;
	int empty = 1, i;
	while (d && empty && (e = readdir(d)))
		empty = e->d_name[0] == '.';
	if (d)
		closedir(d);
	if (empty)
		return 0;
	for (i = 0; i < count; i++)
		if (format_path(list[i], path, sizeof path) && access(path, F_OK) == 0)
			return (int)list[i];
	return -1;
}

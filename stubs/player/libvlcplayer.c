/* Stand-in for the player helper (LibVlcPlayer.exe / LibVlcPlayer64.exe), a renderer that is not
 * rebuilt here: it has no picture. It listens on 127.0.0.1 at the port given with -p, takes what
 * VLcPlayer sends (<Resize>, <Load>path</Load>, play, stop, eject, Shutdown) and answers
 * <Info><Duration>..</Duration></Info> for a loaded clip, from the <Duration> in the clip's .xml;
 * while playing it sends the time played as <LTC>, the position in percent as <PC> and a level
 * as <AudioDb>, and it stops at the clip's end. It exits on Shutdown or when the program goes.
 * Paths come as \\HOST\SHARE\..., reached here as /HOST/SHARE/...
 * Build: cc -o LibVlcPlayer64.exe libvlcplayer.c -lm */
#include <arpa/inet.h>
#include <math.h>
#include <netinet/in.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/select.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

static int total_frames, frame, playing, loaded;
static double play_ms;

static int tc2frames(const char *tc)
{
    int h = 0, m = 0, s = 0, f = 0;
    if (sscanf(tc, "%d:%d:%d%*c%d", &h, &m, &s, &f) != 4) return 0;
    return ((h * 60 + m) * 60 + s) * 30 + f;
}

static void frames2tc(int n, char *out)
{
    sprintf(out, "%02d:%02d:%02d;%02d", n / 108000, n / 1800 % 60, n / 30 % 60, n % 30);
}

static void send_str(int fd, const char *s) { send(fd, s, strlen(s), MSG_NOSIGNAL); }

static void load(int fd, const char *win_path)
{
    char path[1024], xml[8192], dur[64] = "", msg[256];
    const char *p = win_path;
    if (p[0] == '\\' && p[1] == '\\') p++;
    snprintf(path, sizeof path, "%s", p);
    for (char *c = path; *c; c++) if (*c == '\\') *c = '/';
    char *dot = strrchr(path, '.');
    if (dot) strcpy(dot, ".xml");
    FILE *f = fopen(path, "r");
    size_t n = f ? fread(xml, 1, sizeof xml - 1, f) : 0;
    if (f) fclose(f);
    xml[n] = 0;
    char *a = strstr(xml, "<Duration>"), *b = a ? strstr(a, "</Duration>") : NULL;
    if (a && b && b - a - 10 < (long)sizeof dur) { memcpy(dur, a + 10, b - a - 10); dur[b - a - 10] = 0; }
    total_frames = tc2frames(dur);
    frame = 0; play_ms = 0; playing = 0; loaded = 1;
    snprintf(msg, sizeof msg, "<Info><Duration>%s</Duration></Info>", dur);
    send_str(fd, msg);
}

/* Returns 0 on Shutdown. */
static int command(int fd, char *buf)
{
    char *l = strstr(buf, "<Load>"), *e = l ? strstr(l, "</Load>") : NULL;
    if (l && e) {
        *e = 0;
        load(fd, l + 6);
        memset(l, ' ', e + 7 - l);
    }
    if (strstr(buf, "Shutdown")) return 0;
    if (strstr(buf, "eject")) { loaded = playing = 0; frame = 0; play_ms = 0; }
    if (strstr(buf, "stop")) playing = 0;
    if (strstr(buf, "play") && loaded) playing = 1;
    return 1;
}

int main(int argc, char **argv)
{
    int port = 6055;
    for (int i = 1; i + 1 < argc; i++) if (!strcmp(argv[i], "-p")) port = atoi(argv[i + 1]);
    int ls = socket(AF_INET, SOCK_STREAM, 0), one = 1;
    setsockopt(ls, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    struct sockaddr_in addr = { .sin_family = AF_INET, .sin_port = htons(port) };
    addr.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    if (bind(ls, (struct sockaddr *)&addr, sizeof addr) || listen(ls, 1)) { perror("listen"); return 1; }
    int fd = accept(ls, NULL, NULL);
    char buf[4096];
    struct timeval last;
    gettimeofday(&last, NULL);
    for (;;) {
        fd_set rd;
        FD_ZERO(&rd);
        FD_SET(fd, &rd);
        struct timeval tv = { 0, 100000 }, now;
        if (select(fd + 1, &rd, NULL, NULL, &tv) > 0) {
            ssize_t n = recv(fd, buf, sizeof buf - 1, 0);
            if (n <= 0) break;
            buf[n] = 0;
            if (!command(fd, buf)) break;
        }
        gettimeofday(&now, NULL);
        double ms = (now.tv_sec - last.tv_sec) * 1000.0 + (now.tv_usec - last.tv_usec) / 1000.0;
        last = now;
        if (!playing) continue;
        play_ms += ms;
        frame = (int)(play_ms * 30 / 1000);
        if (frame >= total_frames) { frame = total_frames; playing = 0; }
        char tc[32], msg[256];
        frames2tc(frame, tc);
        double t = play_ms / 1000.0;
        snprintf(msg, sizeof msg, "<LTC>%s</LTC><PC>%03d</PC><AudioDb><Left>%d</Left><Right>%d</Right></AudioDb>",
                 tc, total_frames ? frame * 100 / total_frames : 0, (int)(-20 + 8 * sin(t)), (int)(-22 + 8 * cos(t)));
        send_str(fd, msg);
    }
    close(fd);
    close(ls);
    return 0;
}

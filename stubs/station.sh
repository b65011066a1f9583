#!/bin/bash
# Stand-in for the remote-assistance station that runs beside SystemAgent. It reads commands from
# the queue StationRead and answers on StationWrite (the folders of the P2PMessageQueue stand-in;
# a message is one byte, then the text): "status" gives the state (Unready, Preparing, Ready,
# Connected) and, when Ready or Connected, the password; "start" gives Preparing, then Ready and a
# new random 4-digit password; "close" gives Unready. Stop it with Ctrl-C.
Q=${TMPDIR:-/tmp}/P2PMessageQueue
mkdir -p "$Q/StationRead" "$Q/StationWrite"
state=Unready
password=----
n=0

send() {
    n=$((n + 1))
    local f
    f="$Q/StationWrite/$(date +%s%N)-$$-$(printf %06d $n)"
    printf '\xff%s' "$1" > "$f.tmp"
    mv "$f.tmp" "$f.msg"
}

report() {
    send "$state"
    case $state in Ready|Connected) send "$password" ;; esac
}

echo "station: listening on $Q/StationRead"
while true; do
    for f in "$Q"/StationRead/*.msg; do
        [ -e "$f" ] || continue
        cmd=$(tail -c +2 "$f")
        rm -f "$f"
        echo "station: $cmd"
        case $cmd in
            status) report ;;
            start)
                state=Preparing; report
                sleep 1
                state=Ready; password=$(printf %04d $((RANDOM % 10000))); report ;;
            close) state=Unready; report ;;
        esac
    done
    sleep 0.2
done

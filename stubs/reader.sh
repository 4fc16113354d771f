#!/bin/bash
# Stand-in for the Wiegand-to-serial card reader (a device, not reproduced here).
#   reader.sh start [N]  links a pseudo-terminal pair: /dev/ttyUSB<N> (default 9), the port the
#                        program opens, and $READER (default /tmp/wiegand-reader), the reader's
#                        end; runs until stopped. Needs root for the link in /dev.
#   reader.sh send BITS  sends one card, given as its bits (e.g. 11010...), to the reader's end
#                        as one 25-byte frame: FF FF FF 55, the bit count in byte 11, the bits
#                        as a big-endian 64-bit value in bytes 16..23, and in byte 24 the low
#                        byte of the sum of bytes 4..23.
READER=${READER:-/tmp/wiegand-reader}
case "$1" in
start)
    exec socat pty,raw,echo=0,link=/dev/ttyUSB${2:-9} pty,raw,echo=0,link="$READER" ;;
send)
    bits=$2
    [[ $bits =~ ^[01]{1,64}$ ]] || { echo "BITS: 1 to 64 characters 0 or 1" >&2; exit 2; }
    value=$((2#$bits))
    frame=(255 255 255 85 0 0 0 0 0 0 0 ${#bits} 0 0 0 0)
    for ((shift = 56; shift >= 0; shift -= 8)); do
        frame+=($(((value >> shift) & 255)))
    done
    sum=0
    for ((i = 4; i < 24; i++)); do
        ((sum += frame[i]))
    done
    frame+=($((sum & 255)))
    printf "$(printf '\\x%02x' "${frame[@]}")" > "$READER" ;;
*)
    echo "usage: $0 start [N] | send BITS" >&2; exit 2 ;;
esac

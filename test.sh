#!/bin/bash
# Builds the launcher into app/ beside the stand-in Update.exe and a placeholder current/Snapsave.exe,
# then checks what each job starts and its exit code under Xvfb.
cd "$(dirname "$0")" || exit 1
dotnet build -o app >/dev/null || exit 1
cp stubs/Update.exe app/ && mkdir -p app/current && touch app/current/Snapsave.exe || exit 1
passed=0 failed=0
# check EXPECTED KEY ARGS...: runs the launcher with ARGS, pressing KEY every second until it ends, and
# compares its output and an "exit N" line, both sorted, with EXPECTED.
check() {
    want=$(printf '%b\n' "$1" | sort) key=$2; shift 2
    got=$(KEY=$key timeout 60 xvfb-run -a sh -c 'mono app/Uninstall.exe "$@" & p=$!
        while [ -n "$KEY" ] && kill -0 $p 2>/dev/null; do sleep 1; xdotool key "$KEY" 2>/dev/null; done
        wait $p; echo "exit $?"' sh "$@" | sort)
    if [ "$got" = "$want" ]; then passed=$((passed + 1)); else failed=$((failed + 1)); printf 'FAILED %s:\n%s\n' "$*" "$got"; fi
}
check "Update.exe --uninstall --silent in $PWD\nexit 0" "" --silent
check "Update.exe --uninstall in $PWD\nexit 0" y
check "exit 0" Return --silent x
rm app/current/Snapsave.exe
check "exit 1" "" --silent
touch app/current/Snapsave.exe
echo "$passed passed, $failed failed"
[ $failed = 0 ]

# Sourced by run-tests.sh and start.sh: starts Xvfb and the stand-in SOAP service where they are
# not running, and stops on exit what it started.
STARTED=()
trap '[ ${#STARTED[@]} -gt 0 ] && kill "${STARTED[@]}" 2>/dev/null' EXIT
if [ -z "$DISPLAY" ]; then
    Xvfb :99 -screen 0 1600x1000x24 >/dev/null 2>&1 & STARTED+=($!)
    export DISPLAY=:99
    sleep 2
fi
port=$(sed -n 's/.*ServiceUrl.*127\.0\.0\.1:\([0-9]*\).*/\1/p' Midanex/App.config)
if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
    mono stubs/ServiceStub/bin/Debug/net48/ServiceStub.exe $port & STARTED+=($!)
    for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
fi
export MONO_IOMAP=all

#!/usr/bin/env bash
# Builds everything, creates the test database anew and runs all tests under Mono in a virtual X display.
# BAZA names the database (default infra). Extra arguments go to the xunit console runner (e.g. -class Infra.Tests.P004.OkresyTests).
# Prints the xunit summary and a last line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
wynik=/tmp/xunit-${BAZA:-infra}.xml
rm -f "$wynik"
dotnet build Infra.slnx -nologo -v q 2>&1 | grep -E " error |rror\(s\)" | sort -u
[ "${PIPESTATUS[0]}" = 0 ] || { echo "0 passed, 1 failed"; exit 1; }
export INFRA_BAZA=${BAZA:-infra}
BAZA=$INFRA_BAZA InfraStart/baza.sh --nowa || { echo "0 passed, 1 failed"; exit 1; }
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
# The program runs as its users run it: Polish culture (decimal comma, Polish dates and currency).
LANG=pl_PL.UTF-8 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" bin/Infra.Tests.dll -noshadow -parallel none -xml "$wynik" "$@" | tail -40
[ -s "$wynik" ] || { echo "0 passed, 1 failed"; exit 1; }
python3 - "$wynik" <<'PY'
import sys, xml.etree.ElementTree as E
a = E.parse(sys.argv[1]).getroot().find('assembly')
t, f, e, s = (int(a.get(k, 0)) for k in ('total', 'failed', 'errors', 'skipped'))
for x in a.iter('test'):
    if x.get('result') == 'Fail':
        m = x.find('failure/message')
        print('FAILED:', x.get('name'), '-', ' '.join(((m.text or '') if m is not None else '').strip().splitlines()[:2]))
print(f"{t - f - s} passed, {f + e} failed")
sys.exit(1 if f + e or t == 0 else 0)
PY

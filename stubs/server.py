#!/usr/bin/env python3
"""Stand-in for the boss-timer server, for running and testing the client here; not the real server.
Serves POST /api/client/Login and POST /api/client/Api on 127.0.0.1 at the port given on the
command line. State lives in memory, seeded from seed.json; boss due times count from the start."""
import json, os, secrets, sys, time
from http.server import BaseHTTPRequestHandler, HTTPServer

with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "seed.json"), encoding="utf-8") as f:
    seed = json.load(f)
users = {u["account"]: u for u in seed["users"]}
teams = seed["teams"]
start_ms = int(time.time() * 1000)
for team in teams:
    for boss in team["bosses"]:
        boss["nextRefreshTime"] = start_ms + boss.pop("dueSeconds") * 1000
tokens = {}


def user_team(account, team_id):
    return next((t for t in teams if t["teamId"] == team_id and account in t["members"]), None)


def api(account, action, params):
    if action == "getTeams":
        return {"code": 0, "data": {"teams": [
            {"teamId": t["teamId"], "teamName": t["teamName"], "alertMinutes": t["members"][account] or 10}
            for t in teams if account in t["members"]]}}
    if action in ("getBossList", "updateMemberSettings"):
        team = user_team(account, params.get("teamId"))
        if team is None:
            return {"code": 1, "msg": "不是该团队成员"}
        if action == "getBossList":
            return {"code": 0, "data": {"bosses": team["bosses"]}}
        team["members"][account] = int(params["alertMinutes"])
        return {"code": 0}
    if action == "updateBossTime":
        boss = next((b for t in teams if account in t["members"] for b in t["bosses"]
                     if b["_id"] == params.get("bossId")), None)
        if boss is None or boss["mode"] != "manual":
            return {"code": 1, "msg": "Boss不存在或不支持手动更新"}
        boss["nextRefreshTime"] = int(params["nextRefreshTime"])
        boss["killerName"] = users[account]["name"]
        return {"code": 0}
    return {"code": 1, "msg": "未知操作：" + str(action)}


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = json.loads(self.rfile.read(int(self.headers["Content-Length"])))
        status = 200
        if self.path == "/api/client/Login":
            user = users.get(body.get("account"))
            if user and user["password"] == body.get("password"):
                token = secrets.token_hex(16)
                tokens[token] = user["account"]
                answer = {"code": 0, "data": {"token": token, "openId": user["openId"]}}
            else:
                answer = {"code": 1, "msg": "账号或密码错误"}
        elif self.path == "/api/client/Api" and body.get("token") in tokens:
            answer = api(tokens[body["token"]], body.get("action"), body.get("params") or {})
        elif self.path == "/api/client/Api":
            status, answer = 401, {"code": 401, "msg": "令牌无效"}
        else:
            status, answer = 404, {"code": 404, "msg": "not found"}
        data = json.dumps(answer, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()

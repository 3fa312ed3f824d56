-- A game script: the caller's part. BattleManager's input reaches these handlers.
Battle = {}

function Battle:OnKeySpaceDown(s, n) print("Battle:OnKeySpaceDown", s, n) end
function Battle:OnKeDirectionArrow(s, n) print("Battle:OnKeDirectionArrow", s, n) end
function Battle:ClickMouseDown(s, n) print("Battle:ClickMouseDown", s, n) end
function Battle:ClickScreen(s, n) print("Battle:ClickScreen", s, n) end
function Battle:ClickUpScreen(s, n) print("Battle:ClickUpScreen", s, n) end

function Start(go)
  print("APP_NAME", ClientDefine.APP_NAME, "LOGIN_SERVER_PORT", ClientDefine.LOGIN_SERVER_PORT)
  ClientDefine.bInited = true
  local score = ChangeNumber.Get(go)
  score.sPreStr = "Score "
  score.interValTime = 0.1
  score.stepcallback = function(obj, value, s) print("step", value) end
  score:StartChange(0, 100, 25)
end
